/*
 * Empty component whose Start and Update do nothing, changing no state.
 */
using UnityEngine;

public class c5e20f15 : MonoBehaviour
{
	void Start ()
	{

	}
	
	void Update ()
	{
	}
}
