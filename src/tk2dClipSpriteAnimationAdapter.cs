/*
 * Copies the public clip corners onto a sibling tk2dClippedSprite every frame, also in edit mode,
 * so animating these fields drives the clip. Build runs only when a corner actually differs.
 */
using UnityEngine;

[ExecuteInEditMode]
public class tk2dClipSpriteAnimationAdapter : MonoBehaviour {

	public Vector2 clipBottomLeft;
	public Vector2 clipTopRight;
	
	private tk2dClippedSprite sprite;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dClippedSprite>();
	}
	
	// Update is called once per frame
	void Update () {
		if(sprite != null){
			if(sprite._clipBottomLeft != clipBottomLeft
			   || sprite._clipTopRight != clipTopRight){
				sprite._clipBottomLeft = clipBottomLeft;
				sprite._clipTopRight = clipTopRight;
				sprite.Build();
			}
		}
	}
}
