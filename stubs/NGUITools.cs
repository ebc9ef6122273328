// Stand-in for the NGUI library: the two NGUITools calls that the scripts make.
using UnityEngine;

public static class NGUITools
{
	public static void SetActive (GameObject go, bool state)
	{
		if (go) go.SetActive(state);
	}

	public static int RandomRange (int min, int max) => Random.Range(min, max + 1);
}
