// The example's play-through: what the host does after the title boots (taps and frames); each part
// lives in its own file.
using UnityEngine;

public static partial class Walkthrough
{
	public static void Run()
	{
		Intro();
		Outfit();
		Ending();
	}
}
