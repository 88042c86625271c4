/*
 * Shows a map icon as locked or unlocked and starts that map when tapped. Start unlocks it from
 * saved progress and either adds a star badge or shows a lock texture. A tap calls LoadIt when
 * lives remain, or otherwise spawns a wait prefab and hands it this instance. LoadIt shows the
 * Loading overlay, records the mission and picks which scene to load.
 */
using UnityEngine;

/// <summary>
/// Usada nos ícones dos mapas, eles carregam o jogo dados os mapas e, caso o mapa 
/// esteja travado ele apenas mostra o cadeado.
/// </summary>
public class loadMission : MonoBehaviour 
{
	public int mission;
	public bool unlocked;
	
	void Start () 
	{
		// The map is unlocked when it is at most one past the last finished mission; mission 5
		// unlocks once lastCronologyMission is 4 or more. A missing AmyPersistentData keeps it
		// locked.
		if(AmyPersistentData.instance != null && mission-1 <= AmyPersistentData.instance.lastCronologyMission)
		{
			unlocked = true;
		}
		else
		{
			unlocked = false;
		}
		
		if(unlocked)
		{
			renderer.enabled = false;
			if(AmyPersistentData.instance.estrelas.ContainsKey(mission))
			{	
				int qtd = AmyPersistentData.instance.estrelas[mission];
				// The prefab path is built from the star count; for example, 3 stars loads
				// "prefabs/3estrela".
				GameObject starG = (GameObject)Instantiate(Resources.Load("prefabs/" + qtd.ToString() + "estrela"));
				starG.transform.parent = transform;
				starG.transform.localPosition = Vector3.zero;
				starG.transform.localScale = new Vector3(1f,1f,1f);
				starG.transform.localPosition = new Vector3( 0f,-0.38f,-0.5f);
			}
		}
		else
		{	
			renderer.enabled = true;
			renderer.material.mainTexture = Resources.Load<Texture>("map/locked");
		}
	}

	public void OnMouseUpAsButton()
	{
		// Taps on locked icons do nothing.
		if(unlocked)
		{
			if(AmyPersistentData.instance.vidas > 0)
			{
				LoadIt();
			}
			else
			{
				GameObject StarterVidas = (GameObject)Instantiate(Resources.Load("prefabs/VidasTimerHolder"),new Vector3(0f,0f,2f),Quaternion.identity);
				// The wait prefab's button gets this script, which gives it access to LoadIt.
				StarterVidas.transform.Find("botao").GetComponent<botaoEsperar>().scriptLoadMission = this;
			}
		}
	}
	public void LoadIt()
	{	
		//poe the loading image on the scene
		GameObject loading = GameObject.Find("Loading");
		loading.transform.Find("Fundo").renderer.enabled = true;
		loading.transform.Find("Fundo").collider.enabled =true;
		loading.transform.Find("Texto").renderer.enabled = true;
		//set mission
		AmyPersistentData.instance.currentMission = mission;
		// Missions 20 and up open the offer scene until a purchase is recorded.
		if(AmyPersistentData.instance.currentMission>=20 && !ControlInAppFlow.AlreadyBought())
		{
			Application.LoadLevel("interlevel-offer");
		}
		else
		{
			Application.LoadLevel("in-game");
		}
	}
}
