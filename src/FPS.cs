using UnityEngine;

/// <summary>
/// Shows the average frame rate over each m_updateInterval in a tk2d text mesh, coloured by
/// threshold.
/// </summary>
public class FPS : MonoBehaviour {
	private float _m_accum = 0f;
	private int _m_frames = 0;
	private float _m_timeleft = 0f;
	public float m_updateInterval = 0.5f;
	public tk2dTextMesh m_fpsSpriteText = null;
	
	void Start() {
		_m_timeleft = m_updateInterval;
	}

	void Update() {
		if(m_fpsSpriteText != null) {
			// FPS Counter
			_m_timeleft -= Time.deltaTime;
			// Adds each frame's instant rate scaled by timeScale, so the figure drops while the
			// game is slowed; a paused frame (no delta time) adds 0.
			_m_accum += (Time.deltaTime > 0f) ? Time.timeScale / Time.deltaTime : 0f;
			++_m_frames;
	
			if( _m_timeleft <= 0 ) {
				// This is the mean of the per-frame rates, not frames divided by time; for example
				// 0.016 s and 0.033 s frames average 46.4, not 40.8.
				float FPS = _m_accum / _m_frames;
	
				m_fpsSpriteText.text = Mathf.Round(FPS).ToString();
				m_fpsSpriteText.Commit();
	
			    if(FPS >= 40.0f)
			            m_fpsSpriteText.color = Color.green; 
			    else if(FPS >= 30.0f)
			            m_fpsSpriteText.color = Color.cyan; 
			    else if(FPS >= 20.0f)
			            m_fpsSpriteText.color = Color.yellow; 
			    else
			            m_fpsSpriteText.color = Color.red; 
	
				_m_timeleft = m_updateInterval;
				_m_accum = 0f;
				_m_frames = 0;
			} 
		}
	}
}
