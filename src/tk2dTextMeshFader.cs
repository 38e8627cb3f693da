/*
 * Fades a sibling tk2dTextMesh's alpha with iTween between m_minAlpha and m_maxAlpha over the
 * given time, routing each tween step to OniTweenUpdate. Both fades return false when Awake found
 * no text mesh.
 */
using UnityEngine;

public class tk2dTextMeshFader : MonoBehaviour {
	
	private tk2dTextMesh textMesh;
	
	public float m_minAlpha = 0.0f;
	
	public float m_maxAlpha = 1.0f;
	
	void Awake(){
		textMesh = GetComponent<tk2dTextMesh>();
	}
	
	public bool FadeIn(float time){
		if(textMesh == null){
			return false;
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", m_minAlpha,"to", m_maxAlpha , "time", time, "onupdate", "OniTweenUpdate", "onupdatetarget", gameObject));
		return true;
	}
	
	public bool FadeOut(float time){
		if(textMesh == null){
			return false;
		}
		iTween.ValueTo(gameObject, iTween.Hash("from", m_maxAlpha,"to", m_minAlpha , "time", time, "onupdate", "OniTweenUpdate", "onupdatetarget", gameObject));
		return true;
	}
	
	void OniTweenUpdate(float v){
		if(textMesh != null){
			textMesh.color = new Color(textMesh.color.r,textMesh.color.g,textMesh.color.b, v);
			// Both gradient colors get the same alpha. Commit then rebuilds the mesh so the change
			// shows.
			textMesh.color2 = new Color(textMesh.color2.r,textMesh.color2.g,textMesh.color2.b, v);
			textMesh.Commit();
		}
	}
}
