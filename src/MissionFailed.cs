/*
 * Plays the mission-failed animation and shows the continue button 1.5 seconds later. Pressing
 * that button calls the callback given to Play and hides the button.
 */
using UnityEngine;

public class MissionFailed : MonoBehaviour {

	public delegate void OnContinuePress();
	private OnContinuePress m_onContinuePress;

	public GameObject m_continueButton;



	public void Play(OnContinuePress onContinuePress){
		m_onContinuePress = onContinuePress;
		
		GetComponent<Animation>().Play("ShowMissionFailed");
		Invoke("EnableContinue",1.5f);
	}



	void EnableContinue(){
		m_continueButton.SetActive(true);
	}

	void OnContinueButton(){
		// A press before Play has stored a callback does nothing and leaves the button visible.
		if(m_onContinuePress != null){
			m_onContinuePress();
			m_continueButton.SetActive(false);
		}
	}
}
