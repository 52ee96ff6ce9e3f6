/// <summary>
/// Exposes Unity's current screen width and height, in pixels, as static properties.
/// </summary>
public class ScreenMetrics
{
	public static int ScreenWidth
	{
		get
		{
			return UnityEngine.Screen.width;
		}
	}

	public static int ScreenHeight
	{
		get
		{
			return UnityEngine.Screen.height;
		}
	}
}
