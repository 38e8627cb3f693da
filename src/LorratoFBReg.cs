/*
 * Registers and unregisters game achievements through Facebook Graph requests, one request at a
 * time. Each public call runs only when no action is pending; it stores its result delegate and
 * marks the action type. The matching handler runs only if that type is still current. It then
 * resets the type to None, logs any error and reports success or failure to the stored delegate.
 */
using UnityEngine;
using System.Collections.Generic;
using Prime31;

public static class LorratoFBReg {
	public delegate void ActionResultDelegate(bool success);
	
	enum ActionType{ None, RegAchievement, UnRegAchievement }
	static ActionType m_currentActionType;
	static ActionResultDelegate m_regAchievementCompleteDelegate = null;
	
	/// <summary>
	/// Ignored, with no callback, while any register or unregister request is pending.
	/// </summary>
	public static void RegAchievement(GameDef.Language lang, int id, ActionResultDelegate regAchievementCompleteDelegate) {

		if(m_currentActionType == ActionType.None) {
			m_currentActionType = ActionType.RegAchievement;

			m_regAchievementCompleteDelegate = regAchievementCompleteDelegate;
			
			string appID = "YOUR_FACEBOOK_APP_ID";
			string accessToken = "YOUR_FACEBOOK_APP_ACCESS_TOKEN";
			// The achievement is identified by a URL carrying the numeric language value and the
			// achievement id; the id also sets display_order.
			string achievementUrl = "http://game.example/achievements/Achievement.php?lang=" + ((int)lang).ToString();
			achievementUrl += "&id=" + id.ToString();
			Dictionary<string, object> parameters = new Dictionary<string, object> {
				{ "achievement", achievementUrl },
				{ "display_order", id},			
				{ "access_token", accessToken }			
			};

			Facebook.instance.graphRequest(appID + "/achievements", HTTPVerb.POST, parameters, RegAchievementHandler);
		}
	}

	static void RegAchievementHandler(string error, object result) {
		// A reply that arrives when the current action is not RegAchievement is dropped.
		if(m_currentActionType == ActionType.RegAchievement) {
			m_currentActionType = ActionType.None;
			
			if(!string.IsNullOrEmpty(error)) {
				Console.Out(error);
				m_regAchievementCompleteDelegate(false);
				return;
			}
			
			m_regAchievementCompleteDelegate(true);
		}
	}

	public static void UnRegAchievement(GameDef.Language lang, int id, ActionResultDelegate unRegAchievementCompleteDelegate) {
		
		if(m_currentActionType == ActionType.None) {
			m_currentActionType = ActionType.UnRegAchievement;

			m_unRegAchievementCompleteDelegate = unRegAchievementCompleteDelegate;
			
			string appID = "YOUR_FACEBOOK_APP_ID";
			string accessToken = "YOUR_FACEBOOK_APP_ACCESS_TOKEN";
			string achievementUrl = "http://game.example/achievements/Achievement.php?lang=" + ((int)lang).ToString();
			achievementUrl += "&id=" + id.ToString();
			Dictionary<string, object> parameters = new Dictionary<string, object> {
				{ "achievement", achievementUrl },
				{ "access_token", accessToken }			
			};

			// Uses the same URL as registration, but is sent as DELETE and without display_order.
			Facebook.instance.graphRequest(appID + "/achievements", HTTPVerb.DELETE, parameters, UnRegAchievementHandler);
		}
	}

	/// <summary>
	/// Declared beside its handler, but used only by UnRegAchievement and UnRegAchievementHandler.
	/// </summary>
	static ActionResultDelegate m_unRegAchievementCompleteDelegate = null;
	static void UnRegAchievementHandler(string error, object result) {
		if(m_currentActionType == ActionType.UnRegAchievement) {
			m_currentActionType = ActionType.None;
			
			if(!string.IsNullOrEmpty(error)) {
				Console.Out(error);
				m_unRegAchievementCompleteDelegate(false);
				return;
			}
			
			m_unRegAchievementCompleteDelegate(true);
		}
	}
}
