/*
 * Declares nothing beyond DetectShape, so it detects quadrilaterals exactly as its base does.
 */
using UnityEngine;

public class DetectSquare : DetectShape 
{
}
