/*
 * Waits for the localPositionAnimation on the same object to report it has arrived, then once
 * moves Amy-Final and the camera to fixed positions and swaps the FLORESTA material for one loaded
 * from Resources. The previous values are saved first, and OnDisable puts them back.
 */
using UnityEngine;

/// <summary>
/// Classe do evento estrelado do mapa5.
/// </summary>
public class c5e20f16 : MonoBehaviour
{
	private GameObject cenarioFloresta;
	private Material cenaDaFloresta;
	private GameObject amy;
	private Vector3 oldAmyPos;
	private GameObject camera;
	private Vector3 oldCameraPos,oldCameraIdlePos;
	private localPositionAnimation animation;

	/// <summary>
	/// Never reset, so disabling and re-enabling the component does not replay the swap.
	/// </summary>
	private bool played = false;

	void OnEnable()
	{
		animation = GetComponent<localPositionAnimation>();
	}
	void Update ()
	{
		if(animation.reached && !played)
		{
			played = true;
			amy = GameObject.Find("Amy-Final");
			oldAmyPos = amy.transform.position;
			amy.transform.position = new Vector3(-33.85397f,-2.108795f,100);
			camera = CameraAmy.cameraDir;
			if(camera != null)
			{
				oldCameraPos = camera.transform.position;
				oldCameraIdlePos = camera.GetComponent<CameraAmy>().positionOnIdle;
				camera.transform.position = new Vector3(-41,11.4982f,-10.83446f);
				// The idle position is set to the new spot as well.
				camera.GetComponent<CameraAmy>().positionOnIdle = camera.transform.position;
				cenarioFloresta = GameObject.Find("Cenas").transform.Find("FLORESTA").gameObject;
				if(cenarioFloresta != null)
				{
					cenaDaFloresta = cenarioFloresta.renderer.material;
					Material M = Resources.Load<Material>("eventos/customizados/Materials/c5e20f16_fundo");
					if(M != null)
					{
						cenarioFloresta.renderer.material = M;
					}
				}
			}
		}
	}

	void OnDisable()
	{
		// amy is only assigned inside the one-time swap. If the component is disabled before the
		// animation arrives, nothing is restored.
		if(amy != null)
		{
			amy.transform.position = oldAmyPos;

			if(cenarioFloresta != null)
			{
				cenarioFloresta.renderer.material = cenaDaFloresta;
			}
			if(camera != null)
			{
				camera.GetComponent<CameraAmy>().positionOnIdle = oldCameraIdlePos;
				camera.transform.position = oldCameraPos;
			}
		}
	}
}
