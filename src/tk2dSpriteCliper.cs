/*
 * Tweens the left clip edge of a sibling tk2dClippedSprite linearly with iTween. ClipIn goes from
 * m_minVal to m_maxVal, and ClipOut goes back. Both return false when Awake found no sprite.
 */
using UnityEngine;

public class tk2dSpriteCliper : MonoBehaviour {

	private tk2dClippedSprite sprite;
	
	public float m_minVal = 0.0f;
	
	public float m_maxVal = 1.0f;
	
	void Awake(){
		sprite = GetComponent<tk2dClippedSprite>();
	}
	
	public bool ClipIn(float time){
		if(sprite == null){
			return false;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", m_minVal,"to", m_maxVal , "time", time, "onupdate", "OniTweenUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
		return true;
	}
	
	public bool ClipOut(float time){
		if(sprite == null){
			return false;
		}
		
		iTween.ValueTo(gameObject, iTween.Hash("from", m_maxVal,"to", m_minVal , "time", time, "onupdate", "OniTweenUpdate", "onupdatetarget", gameObject, "easetype", iTween.EaseType.linear));
		return true;
	}

	void OniTweenUpdate(float v){
		if(sprite != null){
			// Only the x of the bottom-left corner changes; its y and the top-right corner are
			// kept. Build applies the new clip.
			sprite._clipBottomLeft = new Vector2(v, sprite._clipBottomLeft.y);
			sprite.Build();
		}
	}
}
