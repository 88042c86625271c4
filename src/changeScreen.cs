using UnityEngine;

/// <summary>
/// Script usado nos botões que trocam a tela do título (splash, título, créditos).
/// Com tempo maior que zero troca sozinho depois desse tempo, como o splash.
/// </summary>
public class changeScreen : MonoBehaviour 
{
	public currentScreen.screens screen;
	public float tempo;
	public void Update()
	{
		if(tempo > 0 && (tempo -= Time.deltaTime) <= 0)
		{
			OnMouseUpAsButton();
		}
	}
	public void OnMouseUpAsButton()
	{
		currentScreen.instance.setScreen(screen);
	}
}
