/*
 * Scrolls a holder of items along one axis by drag, brings it back within bounds or onto an item
 * slot when released, and passes a short tap on an item on as a Tap message. Start turns the
 * items' local positions into the range of holder positions that keeps them in view. Update turns
 * touch movement into a target and eases the holder toward it every frame, even while input is
 * ignored.
 */
using UnityEngine;

public class scrollableHolder : MonoBehaviour {
	public enum ScrollDirection { X, Y };
	
	public bool hold = false;
	
	public Vector3 target;
	public float timeUntilTarget = 0.25f;
	public float timeUntilTargetMenu = 0.25f;
	
	public ScrollDirection direction;
	
	public float min, max;
	public float maxAdicional;
	public GameObject[] items;
	
	public float speed = 1;
	private Transform transformholder;
	
	public Vector2 deltaPosition;
	
	private Vector3 currentSpeed;
	
	private bool targetMenuReached = false;
	
	public bool matchChildren = false;
	
	public float childrenLength = 0;
	
	public bool automaticChildrenLength = true;
	
	private RaycastHit hitinfo;
	
	private Vector2 lastInput;
	
	public float deltaX, deltaY;
	
	private float timeTouching;
	
	private float countToRelease;
	private bool released = false;
	public float timeToRelease = 0.25f;
	
	public bool ignoreInput;
	
	public void Start() {
		transformholder = this.transform;
		currentSpeed = new Vector3(0,0,0);
		target = transformholder.localPosition;
		this.min = float.MaxValue;
		this.max = float.MinValue;
		float childrenScale = 0;
		
		foreach ( GameObject item in items) {
			if ( direction == ScrollDirection.X ) {
				if ( item.transform.localPosition.x < min ) {
					min = item.transform.localPosition.x;
				}
				
				if ( item.transform.localPosition.x > max ) {
					max = item.transform.localPosition.x;
				}
				
				// The largest item sets the slot size.
				if ( item.transform.localScale.x > childrenScale ) {
					childrenScale = item.transform.localScale.x;
				}
			} else if ( direction == ScrollDirection.Y ) {
				if ( item.transform.localPosition.y < min ) {
					min = item.transform.localPosition.y;
				}
				
				if ( item.transform.localPosition.y > max ) {
					max = item.transform.localPosition.y;
				}
				
				if ( item.transform.localScale.y > childrenScale ) {
					childrenScale = item.transform.localScale.y;
				}
			}
		}
		
		if ( direction == ScrollDirection.X ) {
			min = min * this.transform.localScale.x;
			max = max * this.transform.localScale.x;
			childrenScale = childrenScale * this.transform.localScale.x;
			
			// The holder must move opposite to an item to bring it into view, so the bounds are
			// negated and swapped; items from x 0 to 4 under a holder scale of 1 give a range of
			// -4 to 0.
			float tmp = min;
			min = -max;
			max = -tmp;
		} else if ( direction == ScrollDirection.Y ) {
			min = min * this.transform.localScale.y;
			max = max * this.transform.localScale.y;
			childrenScale = childrenScale * this.transform.localScale.y;
			
			float tmp = min;
			min = -max;
			max = -tmp;
		}
		
		if ( direction == ScrollDirection.X ) {
			min += deltaPosition.x;
			max += deltaPosition.x;
		} else if ( direction == ScrollDirection.Y ) {
			min += deltaPosition.y;
			max += deltaPosition.y;
		}
		
		max += maxAdicional;
		
		if ( automaticChildrenLength ) {
			childrenLength = childrenScale;
		}
	}
	
	private void Update() {
		
		if ( !ignoreInput ) {
		
			Vector2 touchPosInScreen = new Vector2(0,0);
			if ( Input.touchCount > 0 ) {
				
				Touch touch = Input.GetTouch(0);
				
				// These deltas change only while a touch is down, so after a release they keep the
				// last frame's movement.
				deltaX = touch.deltaPosition.x * Time.deltaTime * speed;
				deltaY = touch.deltaPosition.y * Time.deltaTime * speed;
				
				touchPosInScreen = touch.position;
				
				timeTouching +=  Time.deltaTime;		
				
			} else {
				timeTouching = 0;
			}
			
			if ( Input.GetMouseButtonDown(0) ) {

				// Item colliders are switched off so the raycast can reach the holder's own
				// collider behind them; only a press on the holder starts a drag.
				foreach ( GameObject item in items ) {
					item.collider.enabled = false;
				}
				
				if ( Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(touchPosInScreen.x, touchPosInScreen.y, 0)), out hitinfo) && hitinfo.collider == this.collider ) {
					hold = true;	
				}
				
				foreach ( GameObject item in items ) {
					item.collider.enabled = true;
				}
				
				released = false;
				
			} else if ( Input.GetMouseButtonUp(0) ) { 

				// A release within 0.15 s of the touch that hits an item counts as a tap: it ends
				// the drag and sends Tap to that one item.
				if ( timeTouching < 0.15f && Physics.Raycast(Camera.main.ScreenPointToRay(new Vector3(touchPosInScreen.x, touchPosInScreen.y, 0)), out hitinfo) ) {
					foreach ( GameObject item in items ) {
						if ( hitinfo.collider == item.collider) {
							hold = false;
							item.SendMessage("Tap");
							break;
						}
					}
				}
				
				timeTouching = 0;
				countToRelease = 0;
				
				released = true;
			}
			
			if ( items.Length > 0 ) {
				if ( hold ) { 
					
					if ( direction == ScrollDirection.X ) {
						target.x += deltaX;
						// Measured from deltaPosition, the target may go half a slot beyond each
						// bound while dragging; the Y branch adds the delta without a clamp.
						target.x = Mathf.Clamp((target.x - deltaPosition.x), min-(childrenLength*0.5f) ,max+(childrenLength*0.5f)) + deltaPosition.x;
					} else if ( direction == ScrollDirection.Y ) {
						target.y += deltaY;
					}
					
					// For timeToRelease after the finger lifts, the drag goes on with the last
					// delta and carries the target a little further before it snaps.
					if ( released ) {
						countToRelease +=  Time.deltaTime;
						if ( countToRelease >= timeToRelease ) {
							released = false;
							hold = false;
						}
					}
				}
				
				if ( !hold ) {
					
					float value;
					
					if ( direction == ScrollDirection.X ) {
						// Once the drag ends, the current position is clamped into min..max.
						value = Mathf.Clamp(this.transform.localPosition.x, min, max);
						
						if ( matchChildren ) {
							// Rounds to the nearest slot measured from deltaPosition: with slots
							// of 2, no offset and a position of -3.2, -1.6 + 0.5 floors to -2,
							// which gives a target of -4.
							target.x = ( Mathf.Floor(((value - deltaPosition.x)/childrenLength) + 0.5f) * childrenLength ) + deltaPosition.x;
						} else {
							target.x = value;
						}
					} else if ( direction == ScrollDirection.Y ) {
						value = Mathf.Clamp(this.transform.localPosition.y, min, max);
						
						if ( matchChildren ) {
							target.y = ( Mathf.Floor(((value - deltaPosition.y)/childrenLength) + 0.5f) * childrenLength ) + deltaPosition.y;
						} else {
							target.y = value;
						}
					}
				}
				
				// The smoothing time is replaced by timeUntilTargetMenu only the first time the
				// holder reaches its target.
				if ( !targetMenuReached && Vector3.Distance( this.transform.localPosition, target) < 0.01f ) {
					timeUntilTarget = timeUntilTargetMenu;
					targetMenuReached = true;
				}
			}
		}
		
		this.transform.localPosition = Vector3.SmoothDamp(this.transform.localPosition, target, ref currentSpeed, timeUntilTarget);
	}
}
