using UnityEngine;



/// <summary>
/// This class is specific for the Dress System. The gameObject should be 
/// (putOn == true) ? one of the top of a dress : a dress!
/// </summary>
public class isADress : MonoBehaviour 
{
	public GameObject[] toEnable;
	public Transform selectedHolder;
	public int[] toEliminate;
	public bool putOn = true;
	private controlActivation activaction;
	
	public static bool isOn = false;
	public void Start()
	{
		activaction = GetComponent<controlActivation>();
	}
	
	public void Tap()
	{
		if(!activaction.isLocked)
		{	
			// The static isOn is shared by all dresses; it gates the restoring of toEnable and the
			// removal of the listed item types.
			if(isOn)
			{
				foreach(GameObject g in toEnable)
				{
					g.SetActive(true);
				}
				if(selectedHolder != null)
				for(int c =0; c < selectedHolder.childCount; c++)
				{
					FadeOutSelected fos = selectedHolder.GetChild(c).GetComponent<FadeOutSelected>();
					if(fos != null)
					{
						for(int i = 0; i < toEliminate.Length; i++)
						{
							// Tapping a selected item of an eliminated type takes it off.
							if(fos.type == toEliminate[i])
							{
								fos.Tap();
							}
						}
					}
				}
			}
			// After a tap this object's putOn becomes the shared state for the next tap.
			isOn = putOn;
		}
	}
}
