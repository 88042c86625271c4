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

	static partial void Intro();
	static partial void Outfit();
	static partial void Ending();
}
