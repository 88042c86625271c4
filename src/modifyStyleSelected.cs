using UnityEngine;
using System.Collections;

/// <summary>
/// This will be on the chidren of a ScrollableHolder or a ManualScrollableHolder.
/// Once it's a little box which you can tap to wear, Put this to modify the style of
/// wich are wearing when tapped or untapped.
/// </summary>
public class modifyStyleSelected : MonoBehaviour 
{
	pontuacao.Style[] itemStyle;

	/// <summary>
	/// Is this false, then the style will be removed.
	/// </summary>
	public bool toAdd = true;

	/// <summary>
	/// Should match to the id of the item.
	/// </summary>
	public string itemId = "item";

	/// <summary>
	/// Called by sendToSelected: on the item when it is selected, on its clone when it is taken off.
	/// </summary>
	public void UpdateStyles()
	{
		// Styles are cached on first use; later changes to weights are not seen.
		if(itemStyle == null)
			itemStyle = getStylesOfItem();

		if(toAdd)
		{	
			bool alreadyHave = false;
			// Adding is skipped when the item is already selected, so points are never counted
			// twice.
			for(int i = 0; i < pontuacao.selecteds.Count; i++)
			{
				if((string)pontuacao.selecteds[i]==itemId)
				{
					alreadyHave = true;
					break;
				}
			}
			if(!alreadyHave)
			{
				foreach(pontuacao.Style s in itemStyle)
				{
					// Missing keys start at 0 before the item's weight is added.
					if(!pontuacao.stylesSelecteds.ContainsKey(s))
						pontuacao.stylesSelecteds[s] = 0;
					pontuacao.stylesSelecteds[s]+= pontuacao.weights[itemId][s];

					if(!pontuacao.itemsByStyle.ContainsKey(s))
						pontuacao.itemsByStyle[s] = new ArrayList();
					pontuacao.itemsByStyle[s].Add(itemId);
				}
				pontuacao.selecteds.Add(itemId);
                BarraDeEstilo.PlayStyleBar();
			}
		}
		else
		{
			// Removal only runs when the item is present; ArrayList.Remove drops just the first
			// match.
			bool alreadyHave = false;
			for(int i = 0; i < pontuacao.selecteds.Count; i++)
			{
				if((string)pontuacao.selecteds[i]==itemId)
				{
					alreadyHave = true;
				}
			}
			if(alreadyHave)
			{
				foreach(pontuacao.Style s in itemStyle)
				{
					if(!pontuacao.stylesSelecteds.ContainsKey(s))
						pontuacao.stylesSelecteds[s] = 0;
					pontuacao.stylesSelecteds[s]-= pontuacao.weights[itemId][s];

					if(!pontuacao.itemsByStyle.ContainsKey(s))
						pontuacao.itemsByStyle[s] = new ArrayList();
					pontuacao.itemsByStyle[s].Remove(itemId);
				}
				pontuacao.selecteds.Remove(itemId);
                BarraDeEstilo.PlayStyleBar();
			}
		}
	}

	/// <summary>
	/// Gets the styles of item.
	/// </summary>
	/// <returns>The styles of item.</returns>
	public pontuacao.Style[] getStylesOfItem()
	{
		ArrayList temp = new ArrayList();
		if(pontuacao.weights.ContainsKey(itemId))
		foreach(pontuacao.Style s in pontuacao.weights[itemId].Keys)
		{
			// Only styles with a positive weight count; an item absent from weights gets an empty
			// array.
			if(pontuacao.weights[itemId][s]>0)
			{
				temp.Add(s);
			}
		}
		pontuacao.Style[] result = new pontuacao.Style[temp.Count];
		int index = 0;
		foreach(pontuacao.Style s in temp)
			result[index++] = s;
		return result;
	}
}
