/*
 * Animation event receivers that tween a UILabel's alpha. The event's int parameter picks the
 * label and its alpha target, and its float parameter is the tween duration.
 */
using UnityEngine;

public class NAniFadeHelper : MonoBehaviour {

	public UILabel[] m_labels;

	public float[] m_maxAlpha;
	public float[] m_minAlpha;
	
	public void FadeInLabel(AnimationEvent ae){
		// The index must be below both array lengths, so the alpha arrays have to be filled in
		// parallel with m_labels.
		if(ae.intParameter<m_labels.Length
		   && ae.intParameter<m_maxAlpha.Length){
			TweenAlpha.Begin(m_labels[ae.intParameter].gameObject,
			                 ae.floatParameter,
			                 m_maxAlpha[ae.intParameter]);
		}
	}
	
	public void FadeOutLabel(AnimationEvent ae){
		if(ae.intParameter<m_labels.Length
		   && ae.intParameter<m_minAlpha.Length){
			TweenAlpha.Begin(m_labels[ae.intParameter].gameObject,
			                 ae.floatParameter,
			                 m_minAlpha[ae.intParameter]);
		}
	}
	
	void End(){
	}
}
