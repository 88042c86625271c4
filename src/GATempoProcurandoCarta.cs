/*
 * Times how long the player searches one card group, shared across all buttons through static
 * fields. A start button first records any timing already running, then restarts the clock and
 * selects its own group. A stop button records the time and clears both fields.
 */
using System;
using UnityEngine;

public class GATempoProcurandoCarta : MonoBehaviour
{
	public static string grupoSelecionado = string.Empty;
	public static DateTime start = DateTime.MinValue;
	public string grupoParaSelecionar;
	public bool toStart = true;
	public void OnMouseUpAsButton()
	{
		if (this.toStart)
		{
			if (start.CompareTo(DateTime.MinValue) != 0)
			{
				markTime();
			}
			start = DateTime.Now;
			GATempoProcurandoCarta.grupoSelecionado = this.grupoParaSelecionar;
		}
		else
		{
			markTime();
			start = DateTime.MinValue;
			GATempoProcurandoCarta.grupoSelecionado = string.Empty;
		}
	}
	public static void markTime()
	{
		// Nothing is sent without mission data or a selected group, so a stop with nothing started
		// sends no event.
		if (Mission.data != null && GATempoProcurandoCarta.grupoSelecionado != string.Empty)
		{
			GA.API.Design.NewEvent("Mapa:tempoProcurandoCarta:" + GATempoProcurandoCarta.grupoSelecionado + ":" + Mission.data.leadingZeroIdMap, (float)DateTime.Now.Subtract(GATempoProcurandoCarta.start).TotalSeconds);
		}
	}
}
