/*
 * Draws a debug panel that drives three save operations on a LorratoParse component and logs each
 * completion. Two text fields hold the object ids passed to GetSaveObject and
 * OverrideSaveTrunkFromParse, while the upload takes no id. Every callback receives a success
 * flag, an object id and an update time, and only logs them.
 */
using UnityEngine;

public class ParseProbe : MonoBehaviour {

	private Vector2 m_scrollPos;
	/// <summary>
	/// Public, so Unity serializes it and it can be assigned in the Inspector. Every button
	/// dereferences it, so it must be set before the panel is used.
	/// </summary>
	public LorratoParse m_lorratoParse;
	/// <summary>
	/// Starts empty, so pressing the button before typing passes an empty id.
	/// </summary>
	private string m_getSaveObjectId = string.Empty;
	private string m_overrideObjectId = string.Empty;

	private void Start() {
	
		Console.Out("ParseProbe Start");
	}

	private void OnGUI () {
		float resizeX = Screen.width / 480.0f;
		float resizeY = Screen.height / 320.0f;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (resizeX, resizeY, 1));
		
		GUILayout.BeginArea (new Rect (80, 0, 320, 320));
		
		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		
		m_scrollPos = GUILayout.BeginScrollView(m_scrollPos);
		GUILayout.FlexibleSpace ();
		
		GUI.backgroundColor = Color.white;
		GUILayout.BeginVertical ();
		
		GUILayout.BeginHorizontal (); 
		if(GUILayout.Button("GetSaveObject")) {
			m_lorratoParse.GetSaveObject(m_getSaveObjectId, OnGetSaveObjectFinish);
		}
		m_getSaveObjectId = GUILayout.TextField (m_getSaveObjectId);
		GUILayout.EndHorizontal ();

		if(GUILayout.Button("UploadSaveTrunkToParse")) {
			m_lorratoParse.UploadSaveTrunkToParse(OnUploadSaveTrunkFinish);
		}

		GUILayout.BeginHorizontal (); 
		if(GUILayout.Button("OverrideSaveTrunkFromParse")) {
			m_lorratoParse.OverrideSaveTrunkFromParse(m_overrideObjectId, OnOverrideSaveTrunkFinish);
		}
		m_overrideObjectId = GUILayout.TextField (m_overrideObjectId);
		GUILayout.EndHorizontal ();
		
		GUILayout.EndVertical ();
		
		GUILayout.EndScrollView ();
		
		GUILayout.EndHorizontal ();
		
		GUILayout.EndArea ();
	}

	private void OnGetSaveObjectFinish(bool b, string objectId, string updateAt) {
		Console.Out("OnGetSaveObjectFinish: " + b + " | objectId: " + objectId + " | updateAt: " + updateAt);
	}

	private void OnUploadSaveTrunkFinish(bool b, string objectId, string updateAt) {
		Console.Out("OnUploadSaveTrunkFinish: " + b + " | objectId: " + objectId + " | updateAt: " + updateAt);
	}

	private void OnOverrideSaveTrunkFinish(bool b, string objectId, string updateAt) {
		Console.Out("OnOverrideSaveTrunkFinish: " + b + " | objectId: " + objectId + " | updateAt: " + updateAt);
	}
}
