using UnityEngine;

/// <summary>
/// The end-of-mission message: with no XP achieved the ending shows its popup instead of mensagem.
/// </summary>
public class successMessage : MonoBehaviour {

	public int currentXpAchieved;
	public GameObject mensagem;
}
