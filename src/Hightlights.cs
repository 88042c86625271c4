/*
 * When enabled, shows the Amy replica and walks through the items stored for the mission's style,
 * one every timeBetween seconds. Each item gets a red-highlighted copy of its piece, or two pieces
 * for some types, from the Amy-Final hierarchy. It also gets a glow and a score star. After the
 * last item it waits until every star has destroyed itself, then activates popup once.
 */
using System;
using System.Collections;
using UnityEngine;

public class Hightlights : MonoBehaviour
{
	private Transform amyTransform;
	private int estado;
	private ArrayList items;
	private int countItem;
	public float timeBetween = 0.25f;
	private float innerTimer;
	public GameObject popup;
	public GameObject estrela;
	public GameObject brilho;
	/// <summary>
	/// Incremented per spawned star here and decremented by HighlightEstrela.OnDestroy; state 2
	/// waits for it to reach zero.
	/// </summary>
	public static int leftEstrelas = 0;
	private void OnEnable()
	{
		replicateActiveAmy.replica.SetActive(true);
		this.amyTransform = GameObject.Find("Amy-Final").transform;
		// A style with no stored items gets an empty list, so state 2 is reached after the first
		// interval.
		if (pontuacao.itemsByStyle.ContainsKey(Mission.data.estilo))
		{
			this.items = pontuacao.itemsByStyle[Mission.data.estilo];
		}
		else
		{
			this.items = new ArrayList();
		}
		this.countItem = 0;
		this.estado = 0;
	}
	private void Update()
	{
		if (this.estado == 0)
		{
			this.innerTimer += Time.deltaTime;
			if (this.innerTimer > this.timeBetween)
			{
				// Subtracting keeps leftover time, so spawns stay on a steady timeBetween rhythm.
				this.innerTimer -= this.timeBetween;
				if (this.countItem < this.items.Count)
				{
					string text = (string)this.items[this.countItem];
					// Item strings carry a four-character prefix. Example: "item0312" gives tipo
					// "03" and num "12", which copies Item03/12.
					string tipo = text.Substring(4, 2);
					string num = text.Substring(6, 2);
					GameObject gameObject;
					GameObject gameObject2 = null;
					Vector3 b = Vector3.zero;
					Vector3 b2 = Vector3.zero;
					// Type 10 copies both the numE and numD pieces.
					if (tipo == "10")
					{
						gameObject = (GameObject)UnityEngine.Object.Instantiate(this.amyTransform.Find("Item" + tipo).Find(num + "E").gameObject);
						b = this.amyTransform.Find("Item" + tipo).Find(num + "E").position;
						gameObject2 = (GameObject)UnityEngine.Object.Instantiate(this.amyTransform.Find("Item" + tipo).Find(num + "D").gameObject);
						b2 = this.amyTransform.Find("Item" + tipo).Find(num + "D").position;
					}
					else if (tipo == "02" && int.Parse(num) < 24)
					{
						gameObject = (GameObject)UnityEngine.Object.Instantiate(this.amyTransform.Find("Item" + tipo).Find(num + "B").gameObject);
						b = this.amyTransform.Find("Item" + tipo).Find(num + "B").position;
						gameObject2 = (GameObject)UnityEngine.Object.Instantiate(this.amyTransform.Find("Item" + tipo).Find(num).gameObject);
						b2 = this.amyTransform.Find("Item" + tipo).Find(num).position;
					}
					else
					{
						gameObject = (GameObject)UnityEngine.Object.Instantiate(this.amyTransform.Find("Item" + tipo).Find(num).gameObject);
						gameObject.isStatic = false;
						b = this.amyTransform.Find("Item" + tipo).Find(num).position;
					}
					Shader shader = Shader.Find("Influence/Red");
					gameObject.renderer.material.shader = shader;
					gameObject.AddComponent<HighLightItem>();
					// Each copy sits 5 units lower in z than the original.
					b.z -= 5f;
					gameObject.transform.position = b;
					if (gameObject2 != null)
					{
						gameObject2.renderer.material.shader = shader;
						gameObject2.AddComponent<HighLightItem>();
						b2.z -= 5f;
						gameObject2.transform.position = b2;
					}
					Vector3 position = gameObject.transform.position;
					UnityEngine.Object.Instantiate(this.brilho, position, Quaternion.identity);
					// The star goes 1 unit right of the copy, at a fixed z of 10.
					position.x += 1f;
					position.z = 10f;
					GameObject gameObject3 = (GameObject)UnityEngine.Object.Instantiate(this.estrela, position, Quaternion.identity);
					gameObject3.GetComponent<HighlightEstrela>().item = "item" + tipo + num;
					// Called right after Instantiate, which has already run the star's OnEnable.
					gameObject3.GetComponent<HighlightEstrela>().UpdatePoints();
					this.countItem++;
					Hightlights.leftEstrelas++;
				}
				else
				{
					this.estado = 2;
				}
			}
		}
		else if (this.estado == 2 && Hightlights.leftEstrelas <= 0)
		{
			if (this.popup != null)
			{
				this.popup.SetActive(true);
			}
			// State 3 is final; nothing more happens until the component is enabled again.
			this.estado = 3;
		}
	}
}
