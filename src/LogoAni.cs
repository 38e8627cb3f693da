/*
 * Parameterless methods that can be invoked by name. Each one plays the slash sound or starts a
 * 0.33 second fade in or out on one of three sprite faders.
 */
using UnityEngine;

public class LogoAni : MonoBehaviour {

	public tk2dSpriteFader m_bgSpriteFader;
	public tk2dSpriteFader m_logoSpriteFader;
	public tk2dSpriteFader m_uniLogoSpriteFader;
	
	void PlaySlash(){
		Ekho.PlaySound("SE_Punch_01");
	}
	
	void FadeInBG(){
		m_bgSpriteFader.FadeIn(0.33f);
	}
	void FadeOutBG(){
		m_bgSpriteFader.FadeOut(0.33f);
	}
	
	void FadeInLogo(){
		m_logoSpriteFader.FadeIn(0.33f);
	}
	void FadeOutLogo(){
		m_logoSpriteFader.FadeOut(0.33f);
	}
	
	void FadeInUni(){
		m_uniLogoSpriteFader.FadeIn(0.33f);
	}
}
