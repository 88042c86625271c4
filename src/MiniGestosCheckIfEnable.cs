/*
 * Shows only the mini-gesture buttons that the pressed card needs and the current pacing allows,
 * then lays them out in a row. Each of six named children is active only when its card flag and
 * the matching Carta.pacingPossui flag are both true; absent children are skipped. The active
 * buttons are placed 0.22 apart in array order, starting from an x that centres the row on zero.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniGestosCheckIfEnable : MonoBehaviour
{
	private static Dictionary<string, int> bn;
	private void OnEnable()
	{
		string[] array = new string[] {"Costurar", "Lavar", "Secar", "Passar", "Usar", "Pentear"};
		int num = 0;
		for (int i = 0; i < array.Length; i++)
		{
			Transform transform = base.transform.Find(array[i]);
			if (transform != null)
			{
				GameObject gameObject = transform.gameObject;
				bool activeSelf = false;
				string name = gameObject.name;
				switch (name)
				{
				case "Costurar":
					// Reads CartaBotao.currentBotaoPressed, so a card button must have been
					// pressed before this object is enabled.
					if (CartaBotao.currentBotaoPressed.carta.cartaRes.precisaRestaurar && Carta.pacingPossuiRestaurar)
					{
						activeSelf = true;
					}
					break;
				case "Lavar":
					if (CartaBotao.currentBotaoPressed.carta.cartaRes.precisaLavar && Carta.pacingPossuiLavar)
					{
						activeSelf = true;
					}
					break;
				case "Passar":
					if (CartaBotao.currentBotaoPressed.carta.cartaRes.precisaPassar && Carta.pacingPossuiPassar)
					{
						activeSelf = true;
					}
					break;
				case "Secar":
					if (CartaBotao.currentBotaoPressed.carta.cartaRes.precisaSecar && Carta.pacingPossuiSecar)
					{
						activeSelf = true;
					}
					break;
				case "Pentear":
					if (CartaBotao.currentBotaoPressed.carta.cartaRes.precisaPentear && Carta.pacingPossuiPentear)
					{
						activeSelf = true;
					}
					break;
				// Usar is tied to the lens flags precisaColocarLente and pacingPossuiColocar.
				case "Usar":
					if (CartaBotao.currentBotaoPressed.carta.cartaRes.precisaColocarLente && Carta.pacingPossuiColocar)
					{
						activeSelf = true;
					}
					break;
				}
				if (activeSelf)
				{
					gameObject.SetActive(true);
					num++;
				}
				else
				{
					gameObject.SetActive(false);
				}
			}
		}
		float d = 0.22f;
		// Both branches give -(d*(num-1)/2). Example: 4 buttons start at -0.11-0.22 = -0.33 and
		// sit at -0.33, -0.11, 0.11 and 0.33. Example: 3 buttons start at -0.22 and sit at -0.22,
		// 0 and 0.22.
		bool flag = num % 2 == 0;
		float num2 = 0f;
		if (flag)
		{
			num2 = -(d / 2f) - d * (float)(num / 2 - 1);
		}
		else
		{
			num2 = -(d * (float)(num - 1) / 2f);
		}
		for (int j = 0; j < array.Length; j++)
		{
			Transform transform2 = base.transform.Find(array[j]);
			// Only buttons turned on above get positions, in array order rather than hierarchy
			// order.
			if (!(transform2 == null) && transform2.gameObject.activeSelf)
			{
				Vector3 localPosition = transform2.transform.localPosition;
				localPosition.x = num2;
				num2 += d;
				transform2.transform.localPosition = localPosition;
			}
		}
	}
}
