/*
 * Posts and deletes achievements on the signed-in user's Facebook Graph profile, one request at a
 * time. m_currentActionType marks the request in flight, and both entry points refuse a new
 * request while it is set. Each response handler clears it and reports success or failure through
 * the delegate saved by its entry point. MonkeyPublishAchievement adds a queue on top, chaining
 * publishes one after another and recording each success in the save data.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
public static class LorratoFBApp {

	public delegate void ActionResultDelegate(bool success);
	private static ActionResultDelegate m_publishAchievementCompleteDelegate = null;
	private static ActionResultDelegate m_deleteAchievementCompleteDelegate = null;
	private enum ActionType
	{
		None,
		PublishAchievement,
		DeleteAchievement
	}
	/// <summary>
	/// None means idle. Only the matching response handler resets it, so a refused call leaves it
	/// untouched.
	/// </summary>
	private static ActionType m_currentActionType = ActionType.None;
	private static Queue<int> m_publishAchievementQueue = new Queue<int>();
	private static GameDef.Language m_publishLanguage = GameDef.Language.en;
	private static int m_publishingID = 0;
	/// <summary>
	/// True from the first queued publish until the handler finds the queue empty. While it is
	/// true, new ids are only enqueued.
	/// </summary>
	private static bool m_runningMonkeyPublish = false;
	public static void MonkeyPublishAchievement(GameDef.Language lang, int id)
	{
		if (LorratoFBUser.IsLoggedin())
		{
			m_publishAchievementQueue.Enqueue(id);
			if (!m_runningMonkeyPublish)
			{
				m_runningMonkeyPublish = true;
				m_publishingID = m_publishAchievementQueue.Dequeue();
				// The language is captured only when a drain starts, so ids queued while a drain
				// is running are published in that language.
				m_publishLanguage = lang;
				PublishAchievement(m_publishLanguage, m_publishingID, MonkeyPublishHandler);
			}
		}
	}
	private static void MonkeyPublishHandler(bool b)
	{
		if (b)
		{
			Console.Out("Publish " + m_publishingID + " suuccess!");
			SaveTrunk st = SLWiz.GetSave();
			// Marks the id as shared in the save data and persists it. A failed id is only logged
			// and is not queued again.
			st.m_sharedAchievement[m_publishingID] = true;
			st.SaveSharedAchievement();
		}
		else 
		{
			Console.Out("Publish " + m_publishingID + " failed!");
		}
		if (m_publishAchievementQueue.Count != 0)
		{
			m_publishingID = m_publishAchievementQueue.Dequeue();
			PublishAchievement(m_publishLanguage, m_publishingID, MonkeyPublishHandler);
		}
		else
		{
			m_runningMonkeyPublish = false;
		}
	}
	public static void PublishAchievement(GameDef.Language lang, int id, ActionResultDelegate publishAchievementCompleteDelegate)
	{
		// Saved before any check so that every refusal path below can report false through it.
		m_publishAchievementCompleteDelegate = publishAchievementCompleteDelegate;
		if (LorratoFBUser.IsLoggedin())
		{
			if (m_currentActionType == ActionType.None)
			{
				if (LorratoFBUser.UserID() != null)
				{
					m_currentActionType = ActionType.PublishAchievement;
					string userID = LorratoFBUser.UserID();
					// The achievement is identified by a URL carrying the numeric enum value of
					// the language and the id. For example, id 5 with a language whose value is 2
					// ends in ?lang=2&id=5.
					string link = "http://renlatec.net/achievements/Achievement.php?lang=";
					link += ((int) lang).ToString();
					link += "&id=";
					link += id.ToString();
					if (!string.IsNullOrEmpty(userID))
					{
						Dictionary<string, object> dict = new Dictionary<string, object>();
						dict.Add("achievement", link);
						dict.Add("access_token", LorratoFBUser.Accesstoken());
						Facebook.instance.graphRequest(userID + "/achievements", HTTPVerb.POST, dict, PublishAchievementHandler);
					}
				}
				else
				{
					Console.Out("[Error]: UserID is null!");
					m_publishAchievementCompleteDelegate.Invoke(false);
				}
			}
			else 
			{
				Console.Out("[Error]: A action is already going : " + m_currentActionType);
				m_publishAchievementCompleteDelegate.Invoke(false);
			}
		}
		else
		{
			m_publishAchievementCompleteDelegate.Invoke(false);
		}
	}
	private static void PublishAchievementHandler(string error, object result)
	{
		// A response that arrives when no publish is marked in flight is dropped without calling
		// the delegate.
		if (m_currentActionType == ActionType.PublishAchievement)
		{
			m_currentActionType = ActionType.None;
			if (!string.IsNullOrEmpty(error))
			{
				Console.Out(error);
				m_publishAchievementCompleteDelegate.Invoke(false);
			}
			else
			{
				m_publishAchievementCompleteDelegate.Invoke(true);
			}
		}
	}
	public static void DeleteAchievement(GameDef.Language lang, int id, ActionResultDelegate deleteAchievementCompleteDelegate)
	{
		m_deleteAchievementCompleteDelegate = deleteAchievementCompleteDelegate;
		// Unlike publishing, deletion does not check the login state. It only checks that nothing
		// is in flight and that a user id exists.
		if (m_currentActionType == ActionType.None && LorratoFBUser.UserID() != null)
		{
			m_currentActionType = ActionType.DeleteAchievement;
			string userID = LorratoFBUser.UserID();
			string link = "http://renlatec.net/achievements/Achievement.php?lang=";
			link += ((int) lang).ToString();
			link += "&id=";
			link += id.ToString();
			if (!string.IsNullOrEmpty(userID))
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				dict.Add("achievement", link);
				dict.Add("access_token", LorratoFBUser.Accesstoken());
				Facebook.instance.graphRequest(userID + "/achievements", HTTPVerb.DELETE, dict, DeleteAchievementHandler);
			}
		}
		else
		{
			m_deleteAchievementCompleteDelegate.Invoke(false);
		}
	}
	private static void DeleteAchievementHandler(string error, object result)
	{
		if (m_currentActionType == ActionType.DeleteAchievement)
		{
			m_currentActionType = ActionType.None;
			if (!string.IsNullOrEmpty(error))
			{
				Console.Out(error);
				m_deleteAchievementCompleteDelegate.Invoke(false);
			}
			else
			{
				m_deleteAchievementCompleteDelegate.Invoke(true);
			}
		}
	}
}
