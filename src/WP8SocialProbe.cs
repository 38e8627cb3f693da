/*
 * Draws a debug panel for LorratoFBUser, LorratoFBReg and LorratoFBApp calls and logs their
 * results. Registration and publishing each run as a callback chain. One button sends the request
 * for the current id, and every completion logs the outcome, advances the id and sends the next
 * request until the id reaches 44. The lower sections depend on LorratoFBUser state: Login shows
 * when there is no valid session, Get UserID while the user id is empty, and the publishing and
 * battle-report controls once the id is known.
 */
using UnityEngine;

public class WP8SocialProbe : MonoBehaviour {

	private Vector2 m_scrollPos;
	/// <summary>
	/// Holds the next achievement id for both the register and unregister chains. It is reset to 0
	/// only when a chain finishes, so a new run continues from whatever value it holds.
	/// </summary>
	private int m_registeringID = 0;
	private int m_registerLang = 0;
	/// <summary>
	/// Set while a register or unregister chain is in flight. Both buttons check it, so only one of
	/// the two chains runs at a time and a second press is ignored.
	/// </summary>
	private bool m_runningUltraReg = false;

	private string m_registerLangStr = "0";

	/// <summary>
	/// Publishing counterparts of the registration fields, used by the publish and delete chains.
	/// </summary>
	private int m_publishingLang = 0;
	private int m_publishingID = 0;
	private bool m_runningUltraPublish = false;

	private string m_publishingLangStr = "0";


	/// <summary>
	/// Raw text for the five battle-report parameters, parsed only when Post battle report is
	/// pressed.
	/// </summary>
	private string m_fakeLanguage = "0";
	private string m_fakeMode = "0";
	private string m_fakeLineType = "0";
	private string m_fakeChapter = "1";
	private string m_fakeSection = "1";

	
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
		GUILayout.Label ("Lang:");
		m_registerLangStr = GUILayout.TextField(m_registerLangStr);
		if(GUILayout.Button("Ultra Reg")) {
			UltraMegaReg();
		}
		if(GUILayout.Button("Ultra UnReg")) {
			UltraMegaUnReg();
		}

		GUILayout.EndHorizontal ();
		GUILayout.BeginHorizontal ();
		if(GUILayout.Button("Initial LorratoFBUser")) {
			LorratoFBUser.Initial(SLWiz.GetSave());
		}
		if(GUILayout.Button("CLR")) {
			
			Console.CLR();
		}
		GUILayout.EndHorizontal ();

		// The session is checked before the user id, so Get UserID is reachable only after login.
		// Logout appears whenever the session is valid.
		if(LorratoFBUser.IsSessionValid()) {
			GUILayout.BeginHorizontal ();

			GUILayout.EndHorizontal ();

			if(!string.IsNullOrEmpty(LorratoFBUser.UserID())) {
					
				GUILayout.BeginHorizontal ();
				GUILayout.Label ("Lang:");
				m_publishingLangStr = GUILayout.TextField(m_publishingLangStr);
				if(GUILayout.Button("Ultra Publish")) {
					UltraPublish();
				}
				if(GUILayout.Button("Ultra Delete")) {
					UltraUnPublish();
				}
				GUILayout.EndHorizontal ();

				GUILayout.BeginHorizontal ();
				GUILayout.Label ("Lang");
				m_fakeLanguage = GUILayout.TextField(m_fakeLanguage);
				GUILayout.Label ("Mode");
				m_fakeMode = GUILayout.TextField(m_fakeMode);
				GUILayout.Label ("Line");
				m_fakeLineType = GUILayout.TextField(m_fakeLineType);
				GUILayout.EndHorizontal ();

				GUILayout.BeginHorizontal ();
				GUILayout.Label ("Chapter");
				m_fakeChapter = GUILayout.TextField(m_fakeChapter);
				GUILayout.Label ("Section");
				m_fakeSection = GUILayout.TextField(m_fakeSection);
				GUILayout.EndHorizontal ();

				GUILayout.BeginHorizontal ();
				if(GUILayout.Button("Post battle report")) {
					PostBattleReport();
				}
				GUILayout.EndHorizontal ();
			} else {
				if(GUILayout.Button("Get UserID")) {
					LorratoFBUser.GetUserID(OnGetUserID);
				}
			}
			
			if(GUILayout.Button("Logout")) {
				LorratoFBUser.Logout();
			}
		} else {
			
			if(GUILayout.Button("Login")) {
				LorratoFBUser.Login(OnLoginResult);
			}
		}

		GUILayout.EndVertical ();
		
		GUILayout.EndScrollView ();
		
		GUILayout.EndHorizontal ();
		
		GUILayout.EndArea ();
	}

	private void OnLoginResult(bool success) {
		if (success) {
			
			Console.Out("Login successful.");
		} else {
			
			Console.Out("Login failed.");
		}
	}

	private void OnAppRequestComplete(bool b) {
		Console.Out("OnAppRequestComplete()");
	}

	private void OnAppFeedComplete(bool b) {
		Console.Out("OnAppFeedComplete(): " + b);
	}

	private void OnGetUserID(bool b) {
		Console.Out("OnGetUserID() : " + b);
	}
	

	private void UltraMegaReg() {
		if (!m_runningUltraReg) {
			// TryParse writes straight into m_registerLang and sets it to 0 on failure. The
			// running check above keeps this from changing the language of a chain already in
			// progress.
			if (int.TryParse (m_registerLangStr, out m_registerLang)) {
				m_runningUltraReg = true;
				LorratoFBReg.RegAchievement ((GameDef.Language)m_registerLang, m_registeringID, OnUltraRegComplete);
			} else {
			
				Console.Out("Oops! Illegal language!");
			}
		}
	}
	
	private void OnUltraRegComplete(bool b) {
		if(b) {
			
			Console.Out("Reg " + m_registerLang + " : " + m_registeringID + " suuccess!");
		} else {
			
			Console.Out("Reg " + m_registerLang + " : " + m_registeringID + " failed!");
		}

		// A failed request does not stop the chain. Starting from 0, ids 0 through 44 are each
		// sent once, 45 requests in all, before the id resets and the flag clears.
		if (m_registeringID < 44) {
			
			++m_registeringID;
			LorratoFBReg.RegAchievement((GameDef.Language)m_registerLang, m_registeringID, OnUltraRegComplete);
		} else {
			
			m_registeringID = 0;
			Console.Out("Complete!");
			
			m_runningUltraReg = false;
		}
	}

	/// <summary>
	/// Runs the same chain as UltraMegaReg but unregisters, sharing its id, language and running
	/// flag.
	/// </summary>
	private void UltraMegaUnReg() {
		if (!m_runningUltraReg) {
			if (int.TryParse (m_registerLangStr, out m_registerLang)) {
				m_runningUltraReg = true;
				LorratoFBReg.UnRegAchievement ((GameDef.Language)m_registerLang, m_registeringID, OnUltraMegaUnRegComplete);
			} else {
				
				Console.Out("Oops! Illegal language!");
			}
		}
	}
	
	private void OnUltraMegaUnRegComplete(bool b) {
		if(b) {
			
			Console.Out("UnReg " + m_registerLang + " : " + m_registeringID + " suuccess!");
		} else {
			
			Console.Out("UnReg " + m_registerLang + " : " + m_registeringID + " failed!");
		}
		
		if (m_registeringID < 44) {
			
			++m_registeringID;
			LorratoFBReg.UnRegAchievement((GameDef.Language)m_registerLang, m_registeringID, OnUltraMegaUnRegComplete);
		} else {
			
			m_registeringID = 0;
			Console.Out("Complete!");
			
			m_runningUltraReg = false;
		}
	}



	private void UltraPublish() {
		if (!m_runningUltraPublish) {
			if (int.TryParse (m_publishingLangStr, out m_publishingLang)) {
				m_runningUltraPublish = true;
				LorratoFBApp.PublishAchievement ((GameDef.Language)m_publishingLang, m_publishingID, OnUltraPublishComplete);
			} else {
				
				Console.Out("Oops! Illegal language!");
			}
		}
	}
	
	private void OnUltraPublishComplete(bool b) {
		if(b) {
			
			Console.Out("Publish " + m_publishingLang + " : " + m_publishingID + " suuccess!");
		} else {
			
			Console.Out("Publish " + m_publishingLang + " : " + m_publishingID + " failed!");
		}
		
		// Same advance rule as registration: each completion moves to the next id until 44 has
		// been handled, then resets to 0 and clears m_runningUltraPublish.
		if (m_publishingID < 44) {
			++m_publishingID;
			LorratoFBApp.PublishAchievement((GameDef.Language)m_publishingLang, m_publishingID, OnUltraPublishComplete);
		} else {
			
			m_publishingID = 0;
			Console.Out("Complete!");
			
			m_runningUltraPublish = false;
		}
	}

	/// <summary>
	/// Deletes through the publish chain's shared id, language and flag, so it cannot overlap a
	/// publish run.
	/// </summary>
	private void UltraUnPublish() {
		if (!m_runningUltraPublish) {
			if (int.TryParse (m_publishingLangStr, out m_publishingLang)) {
				m_runningUltraPublish = true;
				LorratoFBApp.DeleteAchievement ((GameDef.Language)m_publishingLang, m_publishingID, OnUltraUnPublishComplete);
			} else {
				
				Console.Out("Oops! Illegal language!");
			}
		}
	}
	
	private void OnUltraUnPublishComplete(bool b) {
		if(b) {
			
			Console.Out("Delete " + m_publishingLang + " : " + m_publishingID + " suuccess!");
		} else {
			
			Console.Out("Delete " + m_publishingLang + " : " + m_publishingID + " failed!");
		}
		
		if (m_publishingID < 44) {
			++m_publishingID;
			LorratoFBApp.DeleteAchievement((GameDef.Language)m_publishingLang, m_publishingID, OnUltraUnPublishComplete);
		} else {
			
			m_publishingID = 0;
			Console.Out("Complete!");
			
			m_runningUltraPublish = false;
		}
	}

	private void PostBattleReport() {

		int lang = 0;
		int mode = 0;
		int lineType = 0;
		int chapter = 1;
		int section = 1;

		// The && chain stops at the first text that does not parse, and the call is made only when
		// all five parse. The preset values 0 and 1 are overwritten by each parse that runs.
		if (int.TryParse (m_fakeLanguage, out lang)
		    && int.TryParse (m_fakeMode, out mode)
		    && int.TryParse (m_fakeLineType, out lineType)
		    && int.TryParse (m_fakeChapter, out chapter)
		    && int.TryParse (m_fakeSection, out section)) {
			LorratoFBUser.PostBattleReport ((GameDef.Language)lang, (SectionData.Mode)mode, (ChapterCollection.LineType)lineType, chapter, section, OnBattleReportComplete);
		} else {
			
			Console.Out("Oops! Got some illegae parameters.");
		}
	}

	private void OnBattleReportComplete(bool b) {
		if (b) {
			Console.Out("Report suuccess!");
		} else {
		
			Console.Out("Report failed!");
		}
	}
}
