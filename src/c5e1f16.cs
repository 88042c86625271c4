using UnityEngine;

/// <summary>
/// Classe usada no evento estrelado do mapa 5 para restaurar as configurações
/// ao sair do evento.
/// </summary>
public class c5e1f16 : MonoBehaviour
{
	void Start () {}

	/// <summary>
	/// Each restore runs only if that static on c5e1f14 is set, so disabling this before c5e1f14
	/// has stored anything changes nothing.
	/// </summary>
	void OnDisable()
	{
		if(c5e1f14.oldMansaoTexture != null)
		{
			// Throws if "Cenas" or its "CASA" child is missing from the scene.
			GameObject C = GameObject.Find("Cenas").transform.Find("CASA").gameObject;
			C.renderer.material = c5e1f14.oldMansaoTexture;

		}
		if(c5e1f14.amy != null)
		{
			c5e1f14.amy.SetActive(true);
			c5e1f14.amy.transform.position = c5e1f14.oldAmyPos;

		}
		if(c5e1f14.camera != null)
		{
			c5e1f14.camera.GetComponent<CameraAmy>().positionOnIdle = c5e1f14.oldCameraIdlePos;
			c5e1f14.camera.transform.position = c5e1f14.oldCameraPos;
		}
	}
}
