/*
 * Wraps the Play Games Services plugin for sign-in, score submission and score loading on one
 * leaderboard, and the local player's world rank. A request stores its result delegate in a static
 * field and returns. The plugin's events, subscribed once by Initial, call that delegate once and
 * clear it. Score loading and rank lookup share the same load events, so m_isGettingPlayerRank
 * decides which delegate a result goes to.
 */
using System.Collections.Generic;
using UnityEngine;
using Prime31;

public static class LorratoGPGS {
	public delegate void ActionResultDelegate(bool success);
	public delegate void ActionDataResultDelegate(string data);
	static ActionResultDelegate m_loginResultDelegate;
	static ActionResultDelegate m_submitScoreResultDelegate;
	static ActionResultDelegate m_loadScoreResultDelegate;
	static ActionDataResultDelegate m_getRankResultDelegate;

	static bool m_initialed = false;
	/// <summary>
	/// Every submit, load and rank call in this class targets this single leaderboard.
	/// </summary>
	static string LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";
	/// <summary>
	/// Set by GetPlayerWorldRank and cleared by whichever load event arrives next.
	/// </summary>
	static bool m_isGettingPlayerRank = false;

	public static void Initial() {
		if(!m_initialed) {
			Console.Out("Initializing...");

			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
			GPGManager.authenticationFailedEvent += authenticationFailedEvent;
			GPGManager.licenseCheckFailedEvent += licenseCheckFailedEvent;
			GPGManager.userSignedOutEvent += userSignedOutEvent;
			GPGManager.submitScoreFailedEvent += submitScoreFailedEvent;
			GPGManager.submitScoreSucceededEvent += submitScoreSucceededEvent;
			GPGManager.loadScoresFailedEvent += loadScoresFailedEvent;
			GPGManager.loadScoresSucceededEvent += loadScoresSucceededEvent;

			m_initialed = true;
			Console.Out("Done.");
		}
	}

	public static bool IsInitialed() {
		return m_initialed;
	}

	/// <summary>
	/// Authenticate and SilentAuthentication share one delegate, so a second call before the first
	/// answer replaces the first caller's delegate. Before Initial, the delegate gets false at
	/// once.
	/// </summary>
	public static void Authenticate(ActionResultDelegate loginResultDelegate) {
		if(m_initialed) {
			m_loginResultDelegate = loginResultDelegate;
				PlayGameServices.authenticate();
		} else {
			loginResultDelegate(false);
		}
	}

	public static void SilentAuthentication(ActionResultDelegate loginResultDelegate) {
		if(m_initialed) {
			m_loginResultDelegate = loginResultDelegate;

			PlayGameServices.attemptSilentAuthentication();
		} else {
			loginResultDelegate(false);
		}
	}

	/// <summary>
	/// These pass straight to the plugin without checking whether Initial has run.
	/// </summary>
	public static bool IsSignedIn() {
		return PlayGameServices.isSignedIn();
	}

	public static void SignOut() {
		PlayGameServices.signOut();
	}

	public static GPGPlayerInfo GetLocalPlayerInfo() {
		return PlayGameServices.getLocalPlayerInfo();
	}

	public static void ShowLeaderBoard() {
		PlayGameServices.showLeaderboard(LEADERBOARD_ID);
	}

	public static void ShowLeaderBoards() {
		PlayGameServices.showLeaderboards();
	}

	/// <summary>
	/// Before Initial the delegate gets false at once; otherwise the result comes from
	/// submitScoreSucceededEvent or submitScoreFailedEvent.
	/// </summary>
	public static void SubmitScore(ActionResultDelegate submitScoreResultDelegate, long score) {
		if(m_initialed) {
			m_submitScoreResultDelegate = submitScoreResultDelegate;

			PlayGameServices.submitScore(LEADERBOARD_ID, score, string.Empty);
		} else {
			submitScoreResultDelegate(false);
		}
	}

	/// <summary>
	/// Only success or failure is reported. The loaded scores reach loadScoresSucceededEvent, which
	/// logs them but passes none of them to the delegate.
	/// </summary>
	public static void LoadScoresForLeaderboard(ActionResultDelegate loadScoreResultDelegate, bool isSocial, bool personalWindow) {
		if(m_initialed) {
			m_loadScoreResultDelegate = loadScoreResultDelegate;

			PlayGameServices.loadScoresForLeaderboard(LEADERBOARD_ID, GPGLeaderboardTimeScope.AllTime, isSocial, personalWindow);
		} else {
			loadScoreResultDelegate(false);
		}
	}

	/// <summary>
	/// Loads the all-time, non-social scores around the local player. The answer arrives as a
	/// formatted rank string, or "--" before Initial, on failure, or when the player is absent from
	/// the loaded scores.
	/// </summary>
	public static void GetPlayerWorldRank(ActionDataResultDelegate getRankResultDelegate) {
		if(m_initialed) {
			m_getRankResultDelegate = getRankResultDelegate;
			m_isGettingPlayerRank = true;

			PlayGameServices.loadScoresForLeaderboard(LEADERBOARD_ID, GPGLeaderboardTimeScope.AllTime, false, true);
		} else {
			getRankResultDelegate("--");
		}
	}















	/// <summary>
	/// Clears the delegate after calling it, so a later event with no pending request does nothing.
	/// </summary>
	public static void authenticationSucceededEvent( string param )
	{
		Console.Out( "authenticationSucceededEvent: " + param );
	
		if( m_loginResultDelegate != null )
		{
			m_loginResultDelegate(true);
			m_loginResultDelegate = null;
		}
	}	

	public static void authenticationFailedEvent( string error )
	{
		Console.Out( "authenticationFailedEvent: " + error );
		
		if( m_loginResultDelegate != null )
		{
			m_loginResultDelegate(false);
			m_loginResultDelegate = null;
		}
	}
	
	public static void licenseCheckFailedEvent()
	{
		Console.Out( "licenseCheckFailedEvent" );
	}
	
	public static void userSignedOutEvent()
	{
		Console.Out( "userSignedOutEvent" );
	}
	
	
	public static void submitScoreFailedEvent( string leaderboardId, string error )
	{
		Console.Out( "submitScoreFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error );

		if( m_submitScoreResultDelegate != null )
		{
			m_submitScoreResultDelegate(false);
			m_submitScoreResultDelegate = null;
		}
	}	


	public static void submitScoreSucceededEvent( string leaderboardId, Dictionary<string,object> scoreReport )
	{
		Console.CLR();
		Console.Out( "submitScoreSucceededEvent: " + scoreReport );
		Utils.logObject( scoreReport );

		if( m_submitScoreResultDelegate != null )
		{
			m_submitScoreResultDelegate(true);
			m_submitScoreResultDelegate = null;
		}
	
	}	
	
	public static void loadScoresFailedEvent( string leaderboardId, string error )
	{
		Console.Out( "loadScoresFailedEvent. leaderboardId: " + leaderboardId + ", error: " + error );

		// A failed rank request clears the flag and reports "--", the rank when none is available.
		if (m_isGettingPlayerRank) {
			m_isGettingPlayerRank = false;
			if( m_getRankResultDelegate != null ) {
				m_getRankResultDelegate("--");
				m_getRankResultDelegate = null;
			}
			return;
		}

		// Only reached when no rank request is pending.
		if( m_loadScoreResultDelegate != null )
		{
			m_loadScoreResultDelegate(false);
			m_loadScoreResultDelegate = null;
		}
	}
	
	public static void loadScoresSucceededEvent( List<GPGScore> scores )
	{
		Console.CLR();
		Console.Out( "loadScoresSucceededEvent" );
		
		// log the scores
		foreach( GPGScore score in scores )
			Console.Out( score.displayName + " | score:" + score.formattedScore + " | rank:" + score.formattedRank + " | " );
		
		Utils.logObject( scores );

		// A pending rank request takes the result, so the load-score delegate is not called for
		// it.
		if (m_isGettingPlayerRank) {
			m_isGettingPlayerRank = false;

			var playerInfo = PlayGameServices.getLocalPlayerInfo();
			// Finds the local player by playerId among the loaded scores and reports that entry's
			// formatted rank.
			foreach(GPGScore score in scores) {
				if(score.playerId == playerInfo.playerId) {
					if( m_getRankResultDelegate != null ) {
	                    m_getRankResultDelegate(score.formattedRank);
	                    m_getRankResultDelegate = null;
	                }
					return;
				}
			}

			// Reached when the local player is not among the loaded scores.
			if( m_getRankResultDelegate != null ) {
                m_getRankResultDelegate("--");
                m_getRankResultDelegate = null;
            }
			return;
		}

		if( m_loadScoreResultDelegate != null )
		{
			m_loadScoreResultDelegate(true);
			m_loadScoreResultDelegate = null;
		}

	}
}
