/*
 * Sets every camera's orthographic size so that a 320-pixel design height is scaled by a whole or
 * near-whole multiplier, then repositions every EZScreenPlacement against the new size. It runs on
 * Awake and can be called again through the static Work.
 */
using UnityEngine;

public class OrthSizeAdjuster : MonoBehaviour {

	public static bool	m_pixelPerfect = true;
	public static float	m_pixelPerfectLimit = 0.45f;
	void Awake()
	{
		Work();
	}

	public static void Work()
	{
		float wantedVerticalSize = 320.0f;
		float multiplier = 1.0f;
		float widthHeightRatio = (float)Screen.width/(float)Screen.height;
		// On narrow screens the multiplier is always floored; a height of 320 or less keeps 1, as
		// on wide screens.
		if(widthHeightRatio<1.5f && Screen.height > 320){
			multiplier = Screen.height/320.0f;
			multiplier = Mathf.Floor(multiplier);
		}else if(Screen.height <= 320){
			multiplier = 1.0f;
		}else{
			// On wide screens, the fraction is dropped only when it is at most
			// m_pixelPerfectLimit. For example, 750/320 = 2.34 becomes 2, while 800/320 = 2.5
			// stays.
			multiplier = Screen.height/320.0f;
			if(m_pixelPerfect){
				float @decimal = multiplier - Mathf.Floor(multiplier);
				if(@decimal<=m_pixelPerfectLimit){
					multiplier = Mathf.Floor(multiplier);
				}
			}
		}
		wantedVerticalSize *= multiplier;
		Camera[] cams = FindObjectsOfType(typeof(Camera)) as Camera[];
		foreach(Camera c in cams){
			// With multiplier 2 and a 640-pixel height: 640/640*100 = 100. With 750 pixels floored
			// to 2: 750/640*100 ≈ 117.2.
			c.orthographicSize = Screen.height/wantedVerticalSize*100.0f;
		}
		EZScreenPlacement[] ezPlacements = FindObjectsOfType(typeof(EZScreenPlacement)) as EZScreenPlacement[];
		foreach(EZScreenPlacement ezp in ezPlacements){
			ezp.PositionOnScreen();
		}
	}
}
