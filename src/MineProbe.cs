/*
 * Shows a small debug panel whose buttons log Unity's persistent data path, its data path, and a
 * Documents path derived from the data path.
 */
using UnityEngine;
using System.IO;

public class MineProbe : MonoBehaviour {

	private Vector2 m_scrollPos;
	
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

		if(GUILayout.Button("Show Presist Path")) {
			Console.Out(Application.persistentDataPath);
		}
		if(GUILayout.Button("Show Data Path")) {
			Console.Out(Application.dataPath);
		}

		if(GUILayout.Button("Show documents Path")) {
			Console.Out(GetiPhoneDocumentsPath());
		}


		GUILayout.EndVertical ();
		
		GUILayout.EndScrollView ();
		
		GUILayout.EndHorizontal ();
		
		GUILayout.EndArea ();
	}

	public string GetiPhoneDocumentsPath() {
		// Drops the last five characters, then the final path segment, and appends /Documents. For
		// /a/b/App.app/Data this gives /a/b/App.app, then /a/b, then /a/b/Documents.
		string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
		path = path.Substring(0, path.LastIndexOf('/'));
		return path + "/Documents";
	}
}
