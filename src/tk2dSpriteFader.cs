/*
 * Fades a sibling tk2dBaseSprite's alpha with iTween between m_minAlpha and m_maxAlpha over the
 * given time. The tween calls OniTweenUpdate on this GameObject at each step. Both fades return
 * false when Awake found no sprite.
 */
using UnityEngine;

public class tk2dSpriteFader : MonoBehaviour {
	
	private tk2dBaseSprite sprite;
	
	public float m_minAlpha = 0.0f;
	
	public float m_maxAlpha = 1.0f;
	
	void Awake(){
		sprite = GetComponent<tk2dBaseSprite>();
	}
	
	public bool FadeIn(float time){
		if(sprite == null){
			return false;
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", m_minAlpha,"to", m_maxAlpha , "time", time, "onupdate", "OniTweenUpdate", "onupdatetarget", gameObject));
		return true;
	}
	
	public bool FadeOut(float time){
		if(sprite == null){
			return false;
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", m_maxAlpha,"to", m_minAlpha , "time", time, "onupdate", "OniTweenUpdate", "onupdatetarget", gameObject));
		return true;
	}

	void OniTweenUpdate(float v){
		if(sprite != null){
			// RGB is kept; only alpha takes the tweened value.
			sprite.color = new Color(sprite.color.r,sprite.color.g,sprite.color.b, v);
		}
	}
}
