/*
 * Plays the sibling tk2dAnimatedSprite after a random delay between m_minRandomTime and
 * m_maxRandomTime seconds, then schedules the next play the same way.
 */
using UnityEngine;

public class tk2dSimpleRandomPlay : MonoBehaviour {

	private tk2dAnimatedSprite aniSprite;
	
	public float m_minRandomTime = 10.0f;
	public float m_maxRandomTime = 25.0f;
	
	void Start () {
		aniSprite = GetComponent<tk2dAnimatedSprite>() as tk2dAnimatedSprite;
		Invoke("RandomPlay",Random.Range(m_minRandomTime,m_maxRandomTime));
	}
	
	void RandomPlay(){
		aniSprite.Play();
		Invoke("RandomPlay",Random.Range(m_minRandomTime,m_maxRandomTime));
	}
}
