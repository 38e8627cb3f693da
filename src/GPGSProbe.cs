/*
 * Draws an on-screen debug panel for LorratoGPGS and logs each call's result through Console.Out.
 * OnGUI reruns on every GUI event, and a button press calls straight into LorratoGPGS. The
 * asynchronous calls take one of the private result methods as a callback, and that method only
 * logs the returned flag or string. Until LorratoGPGS.IsInitialed reports true, only the Initial
 * button is offered. The score text and the two toggles are kept in fields so their values survive
 * between GUI passes.
 */
using UnityEngine;

public class GPGSProbe : MonoBehaviour {

	private Vector2 m_scrollPos;
	/// <summary>
	/// Kept as text because TextField edits a string; SubmitScore parses it only when the button is
	/// pressed.
	/// </summary>
	private string m_score = "0" ;
	private bool m_isSocial = true;
	private bool m_personalWindow = true;

	private void OnGUI () {
		// The layout is written for a 480 by 320 canvas and scaled to the screen. On a 960 by 640
		// screen, resizeX and resizeY are both 2, so the 320-wide area at x 80 lands at x 160 and
		// spans 640 pixels.
		float resizeX = Screen.width / 480.0f;
		float resizeY = Screen.height / 320.0f;
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (resizeX, resizeY, 1));

		GUILayout.BeginArea (new Rect (80, 0, 320, 320));

		GUILayout.FlexibleSpace ();
		GUILayout.BeginHorizontal ();
		
		m_scrollPos = GUILayout.BeginScrollView(m_scrollPos);
		GUILayout.FlexibleSpace ();

		GUILayout.BeginVertical ();

		if (!LorratoGPGS.IsInitialed ()) {
			if(GUILayout.Button("Initial")) {
				LorratoGPGS.Initial();
			}
		} else {

			if(GUILayout.Button("Authenticate")) {

				LorratoGPGS.Authenticate(AuthenticateResult);
			}

			if(GUILayout.Button("SilentAuthentication")) {
				
				LorratoGPGS.SilentAuthentication(SilentAuthenticationResult);
			}

			if(GUILayout.Button("Is signed in?")) {
				if(LorratoGPGS.IsSignedIn()) {
					Console.Out("Yes");
				} else {
					Console.Out("No");
				}
			}
			
			if(GUILayout.Button("Signed out")) {

				Console.Out("Sign out...");
				LorratoGPGS.SignOut();
			}

			if(GUILayout.Button("Get local player info")) {

				Console.Out("Getting player info");
				Prime31.GPGPlayerInfo info = LorratoGPGS.GetLocalPlayerInfo();
				Console.Out(info.name + " | " + info.playerId);
			}
			
			if(GUILayout.Button("Show leaderboard")) {

				LorratoGPGS.ShowLeaderBoard();
			}

			if(GUILayout.Button("Show all leaderboards")) {
				
				LorratoGPGS.ShowLeaderBoards();
			}

			GUILayout.BeginHorizontal ();
				GUILayout.Label("Score: ");
				m_score = GUILayout.TextField(m_score);
			GUILayout.EndHorizontal ();
			if(GUILayout.Button("Submit score")) {
				
				SubmitScore();
			}
			GUILayout.BeginHorizontal ();
				m_isSocial = GUILayout.Toggle(m_isSocial, "Is Social: ");
				m_personalWindow = GUILayout.Toggle(m_personalWindow, "Personal window:");
			GUILayout.EndHorizontal ();
			if(GUILayout.Button("Load Scores")) {

				LoadScore();
			}
			if(GUILayout.Button("Get world rank")) {
				
				GetWorldRank();
			}
		}

		GUILayout.EndVertical ();
		
		GUILayout.FlexibleSpace ();

		GUILayout.EndScrollView ();

		GUILayout.EndHorizontal ();
		
		GUILayout.EndArea ();
	}

	private void AuthenticateResult(bool b) {
		Console.Out("AuthenticateResult: " + b);
	}

	private void SilentAuthenticationResult(bool b) {
		Console.Out("SilentAuthenticationResult: " + b);
	}

	private void SubmitScore() {
		int score = 0;
		// int.TryParse accepts surrounding spaces and a sign, so " 42" or "-5" is submitted.
		// "12a", an empty field or a value beyond int range logs the text instead and sends
		// nothing.
		if (int.TryParse (m_score, out score)) {
			Console.Out("Submitting score: " + score);
			LorratoGPGS.SubmitScore(SubmitScoreResult, score);
		} else {
		
			Console.Out("Illegal string: " + m_score);
		}
	}

	private void SubmitScoreResult(bool b) {
		Console.Out("SubmitScoreResult: " + b);
	}

	private void LoadScore() {
		LorratoGPGS.LoadScoresForLeaderboard (LoadScoreResult, m_isSocial, m_personalWindow);
	}

	private void LoadScoreResult(bool b) {
		Console.Out("LoadScoreResult: " + b);
	}

	private void GetWorldRank() {
		LorratoGPGS.GetPlayerWorldRank (GetWorldRankResult);
	}

	private void GetWorldRankResult(string data) {
		Console.Out("GetWorldRankResult: " + data);
	}
}
