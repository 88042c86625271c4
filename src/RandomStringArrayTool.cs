/*
 * Shuffles arr in place by swapping each slot with a random slot at or after it, and returns that
 * same array.
 */
using UnityEngine;

internal static class RandomStringArrayTool {
	public static string[] RandomizeStrings(string[] arr) {
		string[] newarr = arr;
		for (int i = 0; i < arr.Length; i++ )
		{
			int rnd = Random.Range(i, arr.Length);
			string tempGO = newarr[i];
			newarr[i] = newarr[rnd];
			newarr[rnd] = tempGO;
		}
		return newarr;
	}
}
