using UnityEngine;

public static class Util {

    public static bool VecEqual(Vector3 vec1, Vector3 vec2) {
        // significant digit..? lets just say default
        return Mathf.Approximately(vec1.x, vec2.x) && Mathf.Approximately(vec1.y, vec2.y) && Mathf.Approximately(vec1.z, vec2.z); 
    }

    public static bool VecEqual(Vector2 vec1, Vector2 vec2) {
        // significant digit..? lets just say default
        return Mathf.Approximately(vec1.x, vec2.x) && Mathf.Approximately(vec1.y, vec2.y);
    }

    public static Color RandomColor() {
        return new Color(Random.Range(0f, 1f), Random.Range(0f, 1f), Random.Range(0f, 1f));
    }

    /// <summary>
    /// Maps 0 to 255 into 0 to 1; inputs are not clamped, so 510 gives 2.
    /// </summary>
    public static Color ColorConvert(int r, int g, int b, int a) {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }

    public static Color ColorConvert(int r, int g, int b) {
        // Alpha defaults to 1.
        return new Color(r / 255f, g / 255f, b / 255f);
    }
	
	// Return Random Boolean, tas testify
    public static bool RandomBool() {
        // Random.value covers 0 to 1 inclusive, so 0.5 and above counts as true, slightly more
        // than half.
        if (Random.value >= 0.5f) { return true; }
        return false;
    }
	
	// Return Random Boolean with the rate of expected result
	public static bool RandomBool(float rate) {
        // rate is the chance of true: 0.3 gives about 30 percent, 0 never gives true, and a rate
        // above 1 always gives true.
        if (Random.value < rate) { return true; }
        return false;
    }

#region iOS Specific
    /// <summary>
    /// As ios change their resolution in iPhone X
    /// pointWidth and pointHeight is populated to works on all iOs resolution
    /// </summary>
    /// <param name="pointWidth"></param>
    /// <param name="pointHeight"></param>
    public static void GetIOSPointWidthHeight(out int pointWidth, out int pointHeight)
    {
        // Only exact landscape pixel sizes are matched; portrait sizes and any other size fall
        // through to halving.
        if ((Screen.width == 480 && Screen.height == 320) ||
            (Screen.width == 1024 && Screen.height == 768))
        {
            //iPhone3G resolution, iPad2, ...
            pointWidth = Screen.width;
            pointHeight = Screen.height;
        }
        else if (Screen.width == 2208 && Screen.height == 1242)
        {
            // Iphone 6S plus
            pointWidth = Screen.width / 3;
            // 2208 by 1242 divided by 3 gives 736 by 414 points.
            pointHeight = Screen.height / 3;
        }
        else
        {
            //iPhone4, iPad3, iPhone5
            pointWidth = Screen.width / 2;
            // Integer division; for example 1136 by 640 gives 568 by 320.
            pointHeight = Screen.height / 2;
        }
    }
#endregion
}
