using UnityEngine;

public class resetXp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// XP returns to minXp whenever this scene object starts.
		pontuacao.resetXp();
	}
}
