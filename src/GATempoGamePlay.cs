/*
 * Clicks alternately start and stop a shared gameplay timer, with DateTime.MinValue meaning
 * stopped. Each stop sends the elapsed seconds to GameAnalytics. Nothing happens without
 * Mission.data.
 */
using System;
using UnityEngine;

public class GATempoGamePlay : MonoBehaviour
{
	public static DateTime start = DateTime.MinValue;
	public void OnMouseUpAsButton()
	{
		if (Mission.data != null)
		{
			if (start.CompareTo(DateTime.MinValue) == 0)
			{
				start = DateTime.Now;
			}
			else
			{
                GA.API.Design.NewEvent("Mapa:tempoGameplay:"+Mission.data.leadingZeroIdMap, (float)DateTime.Now.Subtract(start).TotalSeconds);
				start = DateTime.MinValue;
			}
		}
	}
}
