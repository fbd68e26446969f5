// Stand-in for the NGUI user-interface package (an asset-store package, not on this machine):
// the widgets and helper that the game's scripts call, holding their values as plain data.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public static class NGUITools
{
	/// <summary>A random whole number from min to max, both ends included.</summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
