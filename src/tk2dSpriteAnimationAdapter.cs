/*
 * Keeps a sibling tk2dBaseSprite's color equal to the public color field, checked each
 * FixedUpdate, so animating the field recolors the sprite.
 */
using UnityEngine;

public class tk2dSpriteAnimationAdapter : MonoBehaviour {

	private tk2dBaseSprite sprite;
	
	public Color color = Color.white;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<tk2dBaseSprite>();
		if (sprite != null){
			sprite.color = color;
		}
	}
	
	void FixedUpdate () {
		if (sprite != null){
			if(!sprite.color.Equals(color)){
				sprite.color = color;
			}
		}
	}
}
