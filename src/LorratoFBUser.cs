/*
 * Wraps the Android Facebook plugin for login, user ID lookup, app request dialogs and posting
 * battle results. A single m_currentActionType allows one asynchronous action at a time. Each
 * request sets it and stores a result delegate, and its handler acts only while that type is still
 * current; the handler then resets it to None and calls the delegate. Initial must run first: it
 * subscribes to the plugin's events and loads the user ID kept in the save, which GetUserIDHandler
 * later overwrites and saves again.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public static class LorratoFBUser {
	public delegate void ActionResultDelegate(bool success);
	
	enum ActionType{ None, Login, AppRequestDialog, AppFeedDialog, GetUserID, BattleReport, Reauthorize }

	/// <summary>
	/// None means idle, and the request methods check it before starting.
	/// </summary>
	static ActionType m_currentActionType;
	static string m_userID = string.Empty;
	
	static bool m_initialed = false;
	static ActionResultDelegate m_loginResultDelegate;
	static ActionResultDelegate m_showAppRequestDialogCompleteDelegate;
	static ActionResultDelegate m_getUserIDCompleteDelegate;
	static ActionResultDelegate m_battleReportCompleteDelegate;
	
	/// <summary>
	/// Runs once; later calls do nothing, so the saved user ID is read only on the first call.
	/// </summary>
	public static void Initial(SaveTrunk st) {
		if(!m_initialed) {
			m_initialed = true;

			FacebookAndroid.init(true);
			FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
			FacebookManager.loginFailedEvent += loginFailedEvent;
			FacebookManager.graphRequestCompletedEvent += graphRequestCompletedEvent;
			FacebookManager.graphRequestFailedEvent += facebookCustomRequestFailed;

			Console.Out("Read saved userID: " + st.m_fbUserID);
			m_userID = st.m_fbUserID;
		}
	}
	
	/// <summary>
	/// Dropped without calling the delegate if not initialized or if another action is pending.
	/// </summary>
	public static void Login(ActionResultDelegate loginResultDelegate) {
		if(m_initialed && m_currentActionType == ActionType.None) {
			m_currentActionType = ActionType.Login;
			m_loginResultDelegate = loginResultDelegate;
			FacebookAndroid.login();
		}
	}
	
	/// <summary>
	/// Answers only a login this class started; a session opening in any other state is ignored.
	/// </summary>
	public static void sessionOpenedEvent() {
		if(m_initialed && m_currentActionType == ActionType.Login) {
			Console.Out("[Success]: session opened");
			m_currentActionType = ActionType.None;
			m_loginResultDelegate(true);
		}
	}

	public static void loginFailedEvent(P31Error error) {
		if(m_initialed && m_currentActionType == ActionType.Login) {
			m_currentActionType = ActionType.None;
			Console.Out("[Error]: " + error.message);
			m_loginResultDelegate(false);
		}
	}

	// Called when a Graph API request was completed.
	public static void graphRequestCompletedEvent(object obj) {
		Console.Out("graphRequestCompletedEvent");
		Utils.logObject(obj);
	}
	
	// Called when a custom Graph API request failed.
	public static void facebookCustomRequestFailed(P31Error error) {
		Console.Out("facebookCustomRequestFailed failed: " + error);
	}
	
	/// <summary>
	/// Returns true only when a valid session existed and logout was requested; m_userID is left as
	/// it is.
	/// </summary>
	public static bool Logout() {
		if(m_initialed) {
			if(FacebookAndroid.isSessionValid()) {
				FacebookAndroid.logout();
				
				return true;
			}
			
			return false;
		}
		
		return false;
	}
	
	public static bool IsSessionValid() {
		if(m_initialed) {
			return FacebookAndroid.isSessionValid();
		}
		
		return false;
	}
	
	/// <summary>
	/// Being logged in needs both a valid session and a known user ID, so a fresh login counts only
	/// once GetUserID or a saved ID supplies one.
	/// </summary>
	public static bool IsLoggedin() {
		if(m_initialed) {
			if(FacebookAndroid.isSessionValid()
				&& !string.IsNullOrEmpty(UserID()) ) {
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Unlike Login, this reports failure through the delegate in each refused case: not
	/// initialized, no valid session, or another action pending.
	/// </summary>
	public static void GetUserID(ActionResultDelegate getUserIDCompleteDelegate) {
		Console.Out("Calling GetUserID()");
		m_getUserIDCompleteDelegate = getUserIDCompleteDelegate;
		
		if(m_initialed) {
			if(IsSessionValid()) {
					if(m_currentActionType == ActionType.None) {
						m_currentActionType = ActionType.GetUserID;
						
						var parameters = new Dictionary<string, object>() {
							{ "access_token", Accesstoken() }
						};
						
						Facebook.instance.get("me", parameters, GetUserIDHandler);
					} else {
						Console.Out("[Failed]: m_currentActionType is " + m_currentActionType.ToString());
						m_getUserIDCompleteDelegate(false);
					}
			} else {
				Console.Out("[Failed]: Session not valaid!");
				m_getUserIDCompleteDelegate(false);
			}
		} else {
			Console.Out("[Failed]: Not initialed yet!");
			m_getUserIDCompleteDelegate(false);
		}
	}

	public static void GetUserIDHandler(string error, object result) {
		if(m_initialed && m_currentActionType == ActionType.GetUserID) {
			m_currentActionType = ActionType.None;
			
			if(!string.IsNullOrEmpty(error)) {
				Console.Out(error);
				m_getUserIDCompleteDelegate(false);
				return;
			}
			
			// A successful reply is treated as a dictionary holding an "id" entry. That ID is kept
			// in memory and written to the save, so Initial can restore it later.
			Dictionary<string, object> dict = (Dictionary<string, object>)result;
			Console.Out("Got User id: " + dict["id"].ToString());

			m_userID = dict["id"].ToString();
			SaveTrunk save = SLWiz.GetSave();

			save.m_fbUserID = m_userID;
			save.SaveFBUserID();

			m_getUserIDCompleteDelegate(true);
		}
	}

	public static void ShowAppRequestDialog(ActionResultDelegate showAppRequestDialogCompleteDelegate) {
		if(m_initialed && m_currentActionType == ActionType.None) {
			m_currentActionType = ActionType.AppRequestDialog;
			m_showAppRequestDialogCompleteDelegate = showAppRequestDialogCompleteDelegate;
			
			var parameters = new Dictionary<string, string>() {
				{ "message", "Come and play with me!" }
			};
			
			FacebookAndroid.showAppRequestDialog(parameters, ShowAppRequestDialogHandler);
		}
	}

	/// <summary>
	/// Reports success for any completed dialog; the result URL is only logged.
	/// </summary>
	public static void ShowAppRequestDialogHandler(string dialogResultUrl) {
		if(m_initialed && m_currentActionType == ActionType.AppRequestDialog) {
			m_currentActionType = ActionType.None;
			m_showAppRequestDialogCompleteDelegate(true);
			Console.Out("dialog completed with url: " + dialogResultUrl);
		}
	}



	/// <summary>
	/// Requires IsLoggedin. Otherwise, or while another action is busy, the delegate gets false at
	/// once.
	/// </summary>
	public static void PostBattleReport(GameDef.Language language
																		, SectionData.Mode mode
																		, ChapterCollection.LineType lineType
																		, int chapter
																		, int section
																		, ActionResultDelegate battleReportCompleteDelegate) {
		Console.Out("Calling PostBattleReport()");
		m_battleReportCompleteDelegate = battleReportCompleteDelegate;

		if(IsLoggedin()) {
			if(m_currentActionType == ActionType.None && m_initialed) {
				m_currentActionType = ActionType.BattleReport;
				
				// The posted object is a URL carrying the numeric language, mode and line type
				// plus the chapter and section.
				string battleInfo  = "http://game.example/battles/Battle.php?lang=" + ((int)language).ToString();
				battleInfo += "&mode=" + ((int)mode).ToString();
				battleInfo += "&linetype=" + ((int)lineType).ToString();
				battleInfo += "&chapter=" + chapter.ToString();
				battleInfo += "&section=" + section.ToString();

				Console.Out("Posting: " + battleInfo);
				var parameters = new Dictionary<string, object>() {
					{ "battle", battleInfo }
				};
				
				Facebook.instance.graphRequest("me/matsuhime:win", HTTPVerb.POST, parameters, PostBattleReportHandler);
			} else {
				m_battleReportCompleteDelegate(false);
			}
		} else {
			m_battleReportCompleteDelegate(false);
		}
	}
	
	public static void PostBattleReportHandler(string error, object result) {
		// This handler does not check m_initialed, but PostBattleReport only starts after
		// IsLoggedin, which requires it.
		if(m_currentActionType == ActionType.BattleReport) {
			m_currentActionType = ActionType.None;
			
			if(!string.IsNullOrEmpty(error)) {
				Console.Out(error);
				m_battleReportCompleteDelegate(false);
				return;
			}
			
			Console.Out(Json.encode(result));
			m_battleReportCompleteDelegate(true);
		}
	}

	/// <summary>
	/// Main-line chapters print as their number; other lines map chapter 0 to A through chapter 6
	/// to G.
	/// </summary>
	private static string GetChapterStr(ChapterCollection.LineType lineType, int chapterNum) {
		if(lineType == ChapterCollection.LineType.Main) {
			return chapterNum.ToString();
		}

		string[] characterName = new string[] { "A", "B", "C", "D", "E", "F", "G" };
		return characterName[chapterNum];
	}

	public static string Accesstoken() {
		if(m_initialed) {
			return FacebookAndroid.getAccessToken();
		}
		
		return null;
	}
	
	/// <summary>
	/// An empty ID comes back as null.
	/// </summary>
	public static string UserID() {
		if(!string.IsNullOrEmpty(m_userID)) {
			return m_userID;
		}
		
		return null;
	}
}
