/*
 * Animation event receivers that forward fade and clip requests. Each event's int parameter
 * indexes the matching array of faders or clippers, and its float parameter is the duration passed
 * on.
 */
using UnityEngine;

public class tk2dAniFadeHelper : MonoBehaviour {

	public tk2dSpriteFader[] m_spriteFaders;
	
	public tk2dTextMeshFader[] m_textMeshFader;

	public tk2dSpriteCliper[] m_spriteClipper;
	
	
	
	void FadeInSprite(AnimationEvent ae){
		// An index at or past the array length is ignored. The same check guards every handler
		// here.
		if(ae.intParameter<m_spriteFaders.Length){
			m_spriteFaders[ae.intParameter].FadeIn(ae.floatParameter);
		}
	}
	
	public void FadeOutSprite(AnimationEvent ae){
		if(ae.intParameter<m_spriteFaders.Length){
			m_spriteFaders[ae.intParameter].FadeOut(ae.floatParameter);
		}
	}
	
	void FadeInTextMesh(AnimationEvent ae){
		if(ae.intParameter<m_textMeshFader.Length){
			m_textMeshFader[ae.intParameter].FadeIn(ae.floatParameter);
		}
	}
	
	public void FadeOutTextMesh(AnimationEvent ae){
		if(ae.intParameter<m_textMeshFader.Length){
			m_textMeshFader[ae.intParameter].FadeOut(ae.floatParameter);
		}
	}
	
	void ClipInSprite(AnimationEvent ae){
		if(ae.intParameter<m_spriteClipper.Length){
			m_spriteClipper[ae.intParameter].ClipIn(ae.floatParameter);
		}
	}
	
	public void ClipOutSprite(AnimationEvent ae){
		if(ae.intParameter<m_spriteClipper.Length){
			m_spriteClipper[ae.intParameter].ClipOut(ae.floatParameter);
		}
	}
	
	/// <summary>
	/// Does nothing. An animation event named End on this object lands here.
	/// </summary>
	void End(){
	}
}
