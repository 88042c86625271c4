/*
 * Slides a story panel between a shown and a hidden position. Each frame Update checks whether any
 * child of enredo is active and flips atual when the state disagrees. It then eases toward
 * activedPosition or disactivedPosition with SmoothDamp over about 0.1 s. The fundo child is
 * active only while the panel is shown.
 */
using UnityEngine;

public class EnredoBox : MonoBehaviour
{
	public enum Estado
	{
		SHOW,
		HIDE
	}
	public GameObject enredo;
	public Vector3 activedPosition;
	public Vector3 disactivedPosition;
	public EnredoBox.Estado atual;
	private int frasesCont;
	/// <summary>
	/// Shared by both SmoothDamp calls, so a change of direction starts from the current velocity.
	/// </summary>
	private Vector3 speed;
	private GameObject blocker;
    public void Start()
    {
        // The panel needs a child named fundo; Update uses blocker every frame.
        blocker = transform.Find("fundo").gameObject;
    }
	private void Update()
	{
		if (this.atual == EnredoBox.Estado.SHOW)
		{            
			this.frasesCont = this.enredo.transform.childCount;
			bool flag = false;
			for (int i = 0; i < this.frasesCont; i++)
			{
				if (this.enredo.transform.GetChild(i).gameObject.activeSelf)
				{
					flag = true;
					break;
				}
			}
			// An enredo with no active child, or no children at all, switches to HIDE. This frame
			// still eases toward the shown position.
			if (!flag)
			{
				this.atual = EnredoBox.Estado.HIDE;
			}
			base.transform.localPosition = Vector3.SmoothDamp(base.transform.localPosition, this.activedPosition, ref this.speed, 0.1f);
            blocker.SetActive(true);
		}
		else
        {
            blocker.SetActive(false);
			this.frasesCont = this.enredo.transform.childCount;
			bool flag2 = false;
			for (int j = 0; j < this.frasesCont; j++)
			{
				if (this.enredo.transform.GetChild(j).gameObject.activeSelf)
				{
					flag2 = true;
					break;
				}
			}
			// A state flip takes effect in movement only from the next frame.
			if (flag2)
			{
				this.atual = EnredoBox.Estado.SHOW;
			}
			base.transform.localPosition = Vector3.SmoothDamp(base.transform.localPosition, this.disactivedPosition, ref this.speed, 0.1f);
		}
	}
}
