using UnityEngine;

/// <summary>
/// Classe usada no seletor de roupas e acessórios, de fato ela retorna o item
/// escolhido ao pai.
/// </summary>
public class fishEyeScroll : MonoBehaviour 
{
	/// <summary>
	/// The direction in which the scroll will be
	/// </summary>
	public ScrollDirection direction;

	/// <summary>
	/// The scale when the gameobject is selected
	/// </summary>
	public Vector3 scaleOnSelected;

	/// <summary>
	/// The scale when the gameobject is deselected
	/// </summary>
	public Vector3 scaleOnDeselected;

	/// <summary>
	/// The selected object, can be decimal or not.
	/// </summary>
	public float selected;

	//  Private
	private float speed;
	private float targetSelected;
	private bool holding = false;
	private float proximidadeDoZero;
	private const string prefixItemOfChild = "Item";
	private float targetSelectedSpeed;
	private Vector3 deltaScales;
	private RaycastHit hitinfo;
	private float timeTouching;
	private Transform thisT;

	/// <summary>
	/// The child length.
	/// </summary>
	public float childLength = 4.0f;

	/// <summary>
	/// This is the selected value that will be assumed when the gameobject is enabled. You need turn
	/// "On Enable Re Target" true to this work.
	/// </summary>
	public float OnEnableTargetSelected = -5.0f;

	/// <summary>
	/// if true then the scroll will be positioned on the value of "On Enable Target Selected".
	/// It's particularly useful for ScrollableHolder.
	/// </summary>
	public bool OnEnableReTarget = true;

	/// <summary>
	/// If true, the selected object will be rounded to a integer, so the inamic will don't stop in a
	/// decimal position
	/// </summary>
	public bool matchChildren = true;

	/// <summary>
	/// If this is false, the children will just move without scale.
	/// </summary>
	public bool setScale = true;

	public void Awake()
	{
		// Computed once here, so changing either scale after Awake has no effect on the scaling.
		deltaScales = scaleOnSelected - scaleOnDeselected;
		thisT = GetComponent<Transform>();
	}

	/// <summary>
	/// With OnEnableReTarget, selected starts at 0 while targetSelected starts at
	/// OnEnableTargetSelected (-5 by default), so the items visibly slide into place.
	/// </summary>
	public void OnEnable()
	{
		if(OnEnableReTarget)
		{
			selected = 0;
			targetSelected = OnEnableTargetSelected;
		}
		// The updater is chosen lazily from direction and setScale; changing those later does not
		// pick another one unless updater is cleared.
		if(updater == null)
		{
			updateChildrenOnTargetSelected();
		}

		//	Força a atualização dos itens
		updater();
	}

	Vector2 deltaMoviment;
	Vector3 oldMousePosition = Vector3.zero;
	
	int count;
	Transform child;
	public int amostragem=20;
	float proporcao01;
	int i;
	Vector3 tmpV = new Vector3();
	GameObject tmpObject;

	/// <summary>
	/// This is the fonction that will move the children. It's called everytime that needs to move the
	/// children. Happens by default when targetSelected change
	/// </summary>
	public UpdateChildren updater;
	Touch touch;
	public void Update()
	{
		// While not holding, the previous position is reset each frame so the delta stays zero
		// until a drag begins.
		if(!holding)
			oldMousePosition = Input.mousePosition;
		deltaMoviment.x = (Input.mousePosition-oldMousePosition).x;
		deltaMoviment.y = (Input.mousePosition-oldMousePosition).y;

		oldMousePosition = Input.mousePosition;

		if(Input.touchCount > 0)
		{
			touch = Input.GetTouch(0);
			timeTouching+= Time.deltaTime;
		}
		count = thisT.childCount;
		// Child colliders are turned off during the raycast so only this holder's own collider can
		// start a drag.
		if((Input.touchCount>0 && touch.phase== TouchPhase.Began) )
		{
			for(i=0; i< count; i++)
			{
				child = getChild(i);
				if(child != null)
				if(child.collider != null)
					child.collider.enabled = false;
			}
			if( Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitinfo) && hitinfo.collider == collider){
				holding = true;
			}
			for(i=0; i< count; i++)
			{
				child = getChild(i);
				if(child != null)
				if(child.collider != null)
					child.collider.enabled = true;
			}
		}
		else if(Input.touchCount > 0)
		{
			if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
			{
				// A tap is a touch shorter than 0.2 s that moved under 10 pixels in the last
				// frame; it forwards "Tap" to the child hit.
				if(timeTouching<0.2f && deltaMoviment.magnitude < 10)
				{
					if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitinfo))
					{
						for(i=0; i< count; i++)
						{
							// getChild is non-null here only while index stays below childCount.
							tmpObject = getChild(i).gameObject;
							if(hitinfo.collider == tmpObject.collider)
							{
								tmpObject.SendMessage("Tap",SendMessageOptions.DontRequireReceiver);
								break;
							}
						}
					}	
				}
				holding = false;
				timeTouching = 0f;
			}
		}
		// On release, selected snaps to a whole index when matchChildren is set, then is clamped
		// to [0, count-1]. With zero children it ends at -1.
		if(!holding)
		{
			if(matchChildren)
			{
				selected = Mathf.RoundToInt(selected);
			}
			selected = Mathf.Max(0f,selected);
			selected = Mathf.Min(count-1,selected);
		}
		else
		{
			// The screen delta is turned into world units and divided by childLength, so dragging
			// one child width moves selected by 1.
			deltaMoviment =( Camera.main.ScreenToWorldPoint(Input.mousePosition)
				          -Camera.main.ScreenToWorldPoint(Input.mousePosition+new Vector3(deltaMoviment.x,deltaMoviment.y,0)))/childLength;
			if(direction == ScrollDirection.X)
				speed = deltaMoviment.x;
			else if(direction == ScrollDirection.Y)
				speed = deltaMoviment.y;
			else
				speed = -deltaMoviment.y;
			selected += speed;
		}
		// targetSelected eases toward selected in about 0.25 s; within 0.005 it snaps exactly so
		// updates stop.
		if(Mathf.Abs(selected-targetSelected)>0.005f)
		{
			targetSelected = Mathf.SmoothDamp(targetSelected,selected,ref targetSelectedSpeed,0.25f);
			updater();
		}
		else if(Mathf.Abs(selected-targetSelected)!=0f)
		{
			targetSelected = selected;
			updater();
		}
	}

	/// <summary>
	/// Choose the best fonction to call when updater should be called.
	/// </summary>
	public void updateChildrenOnTargetSelected()
	{
		if(thisT != null)
		{
			count = thisT.childCount;
			if(setScale)
			{
				if(direction == ScrollDirection.X)
				{
					updater = UpdateChildrenOnXWithScale;
				}
				else if(direction == ScrollDirection.Y)
				{
					updater = UpdateChildrenOnYWithScale;
				}
				else
				{
					updater = UpdateChildrenOnYInvertedWithScale;
				}
			}
			else
			{
				if(direction == ScrollDirection.X)
				{
					updater = UpdateChildrenOnXWithoutScale;
				}
				else if(direction == ScrollDirection.Y)
				{
					updater = UpdateChildrenOnYWithoutScale;
				}
				else
				{
					updater = UpdateChildrenOnYInvertedWithoutScale;
				}
			}
		}
	}

	/// <summary>
	/// Update the position, scale and active state of children in X with scale.
	/// </summary>
	public void UpdateChildrenOnXWithScale()
	{
		count = thisT.childCount;
		for(i=0; i< count; i++)
		{	
			child = getChild(i);
			// Distance in items from the centered slot; e.g. targetSelected 2.3 puts child 3 at
			// 0.7.
			proximidadeDoZero = i-targetSelected;
			// Children further than amostragem items from center are deactivated to save work.
			if((proximidadeDoZero<-amostragem)|| proximidadeDoZero>amostragem)
			{
				child.gameObject.SetActive(false);
				continue;
			}else
			{	
				child.gameObject.SetActive(true);
			}
			// 0 at center, 1 from one item away on; it sets scale and pushes neighbours back in z.
			// E.g. 0.7 gives scale = deselected + 0.3 × delta.
			proporcao01 = Mathf.Abs(proximidadeDoZero);
			proporcao01 = Mathf.Max(0f,proporcao01);
			proporcao01 = Mathf.Min(1f,proporcao01);
			tmpV.x = proximidadeDoZero*childLength;
			tmpV.y = 0f;
			tmpV.z = proporcao01;
			child.localPosition = tmpV;
			
			child.localScale = scaleOnDeselected+(1f-proporcao01)*deltaScales;
		}
	}

	/// <summary>
	/// Update the position, scale and active state of children in Y with scale.
	/// </summary>
	public void UpdateChildrenOnYWithScale()
	{
		count = thisT.childCount;
		for(i=0; i< count; i++)
		{	
			child = getChild(i);
			proximidadeDoZero = i-targetSelected;
			if((proximidadeDoZero<-amostragem)|| proximidadeDoZero>amostragem)
			{
				child.gameObject.SetActive(false);
				continue;
			}else
			{	
				child.gameObject.SetActive(true);
			}
			proporcao01 = Mathf.Abs(proximidadeDoZero);
			proporcao01 = Mathf.Max(0f,proporcao01);
			proporcao01 = Mathf.Min(1f,proporcao01);
			tmpV.x = 0;
			tmpV.y = proximidadeDoZero*childLength;
			tmpV.z = proporcao01;
			child.localPosition = tmpV;
			
			child.localScale = scaleOnDeselected+(1f-proporcao01)*deltaScales;
		}
	}
	
	/// <summary>
	/// Update the position, scale and active state of children in invertided Y with scale.
	/// </summary>
	public void UpdateChildrenOnYInvertedWithScale()
	{
		count = thisT.childCount;
		for(i=0; i< count; i++)
		{	
			child = getChild(i);
			proximidadeDoZero = i-targetSelected;
			if((proximidadeDoZero<-amostragem)|| proximidadeDoZero>amostragem)
			{
				child.gameObject.SetActive(false);
				continue;
			}else
			{	
				child.gameObject.SetActive(true);
			}
			proporcao01 = Mathf.Abs(proximidadeDoZero);
			proporcao01 = Mathf.Max(0f,proporcao01);
			proporcao01 = Mathf.Min(1f,proporcao01);
			tmpV.x = 0;
			// Negative sign so higher indices go down the screen.
			tmpV.y = -proximidadeDoZero*childLength;
			tmpV.z = proporcao01;
			child.localPosition = tmpV;
			
			child.localScale = scaleOnDeselected+(1f-proporcao01)*deltaScales;
		}
	}

	/// <summary>
	/// Update the position, scale and active state of children in X without scale.
	/// </summary>
	public void UpdateChildrenOnXWithoutScale()
	{
		count = thisT.childCount;
		for(i=0; i< count; i++)
		{	
			child = getChild(i);
			proximidadeDoZero = i-targetSelected;
			if((proximidadeDoZero<-amostragem)|| proximidadeDoZero>amostragem)
			{
				child.gameObject.SetActive(false);
				continue;
			}else
			{	
				child.gameObject.SetActive(true);
			}
			proporcao01 = Mathf.Abs(proximidadeDoZero);
			proporcao01 = Mathf.Max(0f,proporcao01);
			proporcao01 = Mathf.Min(1f,proporcao01);
			tmpV.x = proximidadeDoZero*childLength;
			tmpV.y = 0f;
			tmpV.z = proporcao01;
			child.localPosition = tmpV;
		}
	}
	
	/// <summary>
	/// Update the position, scale and active state of children in Y without scale.
	/// </summary>
	public void UpdateChildrenOnYWithoutScale()
	{
		count = thisT.childCount;
		for(i=0; i< count; i++)
		{	
			child = getChild(i);
			proximidadeDoZero = i-targetSelected;
			if((proximidadeDoZero<-amostragem)|| proximidadeDoZero>amostragem)
			{
				child.gameObject.SetActive(false);
				continue;
			}else
			{	
				child.gameObject.SetActive(true);
			}
			proporcao01 = Mathf.Abs(proximidadeDoZero);
			proporcao01 = Mathf.Max(0f,proporcao01);
			proporcao01 = Mathf.Min(1f,proporcao01);
			tmpV.x = 0;
			tmpV.y = proximidadeDoZero*childLength;
			tmpV.z = proporcao01;
			child.localPosition = tmpV;
		}
	}
	
	/// <summary>
	/// Update the position, scale and active state of children in inverted Y without scale.
	/// </summary>
	public void UpdateChildrenOnYInvertedWithoutScale()
	{
		count = thisT.childCount;
		for(i=0; i< count; i++)
		{	
			child = getChild(i);
			proximidadeDoZero = i-targetSelected;
			if((proximidadeDoZero<-amostragem)|| proximidadeDoZero>amostragem)
			{
				child.gameObject.SetActive(false);
				continue;
			}else
			{	
				child.gameObject.SetActive(true);
			}
			proporcao01 = Mathf.Abs(proximidadeDoZero);
			proporcao01 = Mathf.Max(0f,proporcao01);
			proporcao01 = Mathf.Min(1f,proporcao01);
			tmpV.x = 0;
			tmpV.y = -proximidadeDoZero*childLength;
			tmpV.z = proporcao01;
			child.localPosition = tmpV;
		}
	}

	/// <summary>
	/// Gets the child of a index.
	/// </summary>
	/// <returns>The child.</returns>
	/// <param name="index">Index.</param>
	public Transform getChild(int index)
	{
		// Throws for an index outside 0..childCount-1.
		return thisT.GetChild(index);
	}

	public enum ScrollDirection
	{
		X = 0,
		Y = 1,
		YInv = 2
	}

	/// <summary>
	/// Just a delegate. Represents a update function. It's public for modification in order to animate
	/// your items, if he's a image, button, particle system or animation.
	/// </summary>
	public delegate void UpdateChildren() ;
}
