using UnityEngine;

/// <summary>
/// Use only in the pause menu. It just loses a life.
/// </summary>
public class loseLife : MonoBehaviour 
{
	/// <summary>
	/// Costs a life even when persistent data is missing for analytics, each part guarded
	/// separately.
	/// </summary>
	void OnMouseUpAsButton()
	{
		if(AmyPersistentData.instance != null)
		{
			AmyPersistentData.instance.perdeuVida();
		}
		if(Mission.data != null)
		{
			GA.API.Design.NewEvent("Mapa:saiu:"+Mission.data.leadingZeroIdMap);
		}
	}
}
