using UnityEngine;

/// <summary>
/// The same idea of the fishEye scroll, but calling a otherClass Tap. Also,
/// the scroll moves down, so too works with a index number
/// starting on the buttom.
/// </summary>
public class manualScrollableHolder : MonoBehaviour 
{
	public bool hold;
	public GameObject[] items;
	private RaycastHit hitinfo;
	private Vector2 oldPosition;
	private float countToRelease;
	private bool released;
	/// <summary>
	/// timeToRelease is never assigned here, so unless set elsewhere it is 0 and a hold ends the
	/// frame after release.
	/// </summary>
	private float timeToRelease;

	public float yPerItem = 0.08f;
	public float min;
	public float max;
	public Vector3 target;
	public float timeUntilTarget;
	private Vector3 currentSpeed;
	private float speed = 5f;
	public int qtyItemsToCalcMax = 10;

	void Update()
	{
		float moviment = 0f;
		Vector2 position = new Vector2(0f,0f);
		if(Input.touchCount > 0)
		{
			Touch touch = Input.GetTouch(0);
			// Scaled by frame time and speed, then divided by 20 when applied.
			moviment = touch.deltaPosition.y * Time.deltaTime*speed;
			position = touch.position;
		}
		// The mouse button is read for the press, but the position comes from the first touch,
		// (0,0) when there is none.
		if(Input.GetMouseButtonDown(0))
		{
			foreach(GameObject g in items)
			{
				g.collider.enabled = false;
			}
			if( Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(position.x,position.y,0)), out hitinfo) && hitinfo.collider == collider){
				hold = true;
				oldPosition = position;
			}
			
			foreach(GameObject g in items)
			{
				g.collider.enabled = true;
			}
			released = false;
		}
		else if(Input.GetMouseButtonUp(0))
		{
			// A press and release less than 1 pixel apart counts as a tap on the item hit.
			if(Vector2.Distance(position,oldPosition)<1f)
			{
				if(Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(position.x,position.y,0)), out hitinfo)){
					foreach(GameObject g in items)
					{
						if(hitinfo.collider == g.collider)
						{
							hold = false;
							g.SendMessage("Tap");
							break;
						}
					}
				}
			}
			countToRelease = 0f;
			released = true;
		}
		if(hold)
		{
			
			target.y += moviment/20;
			if(released)
			{
				countToRelease+=Time.deltaTime;
				
				if(countToRelease>=timeToRelease)
				{
					released = false;
					hold = false;
				}
			}
		}
		else
		{
			// Bounds apply only when not held, so dragging may overshoot and then springs back.
			target.y = Mathf.Clamp(target.y,min,max);
		}
		transform.localPosition = Vector3.SmoothDamp(transform.localPosition,target,ref currentSpeed,timeUntilTarget);
	}

	/// <summary>
	/// Resets the maximum value since it can varies according to the amount
	/// of item on the object.
	/// </summary>
	public void resetMax()
	{
		// Scrolling starts past qtyItemsToCalcMax items, e.g. 14 items with 10 and 0.08 give max =
		// min + 0.32.
		if(items.Length > qtyItemsToCalcMax)
			max = min + (items.Length- qtyItemsToCalcMax)*yPerItem;
		else
			max = min;
	}
}
