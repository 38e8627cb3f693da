/*
 * Shows the player's total score, computed locally from the save and the chapter collection, and a
 * world rank fetched through LorratoGPGS when signed in. Show refreshes the view through
 * UpdateDisplay. Signing in submits the local score first when it is positive, then fetches the
 * rank, with each step chained through callbacks while a working blocker covers the screen. The
 * rank string is cached in m_rankStr, so later shows reuse it instead of asking again.
 */
using UnityEngine;

public class UIBulletinBoardScoreSum : MonoBehaviour {

	public UILabel m_scoreLabel;

	public UILabel m_rankLabel;


	public UILabel	m_gpgsLoginHintLabel;

	public GameObject	m_loginObject;
	public GameObject	m_playerInfoObject;
	public GameObject	m_signOutBtnObject;

	private SaveTrunk m_st;
	private ChapterCollection m_chapterCollection;

	/// <summary>
	/// Empty means no rank is cached yet, and UpdateDisplay then requests one.
	/// </summary>
	private string m_rankStr = string.Empty;



	public void Setup(SaveTrunk st, ChapterCollection chapterCollection)
	{
		m_st = st;
		m_chapterCollection = chapterCollection;


		int localScore = RecordHelper.CalculateScoreSum(m_st, m_chapterCollection);

		// A total of zero or less shows a prompt to play first instead of a number; for example, 0
		// gives the prompt and 120 gives the title, ": " and 120.
		if(localScore > 0){
			m_scoreLabel.text = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"GPGS_Total_Score")
				+ ": " + RecordHelper.CalculateScoreSum(st, chapterCollection).ToString();
		}else{
			m_scoreLabel.text = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"GPGS_Play_Advance_First");
		}

		m_gpgsLoginHintLabel.text = Hermes.GetLocalizedString(
			Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"GPGS_Link_Hint");



	}


	public void Show()
	{
		gameObject.SetActive(true);
		UpdateDisplay();
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}





	//=========================================

	private void UpdateDisplay()
	{
		if(LorratoGPGS.IsSignedIn()){
			m_loginObject.SetActive(false);
			m_playerInfoObject.SetActive(true);
			m_signOutBtnObject.SetActive(true);


			//get rank
			if(string.IsNullOrEmpty(m_rankStr)){
				// The blocker shown here is hidden in UpdateRankResult, which sets the label but
				// does not call UpdateDisplay again.
				Notify.ShowWorkingBlocker();
				LorratoGPGS.GetPlayerWorldRank(UpdateRankResult);
			}else{
				m_rankLabel.text = Hermes.GetLocalizedString(
					Hermes.LocalizedStringCatType.General,
					GameDef.UsingLanguage,
					"GPGS_World_Rank")
					+ ": " + m_rankStr;
			}



		}else{
			m_loginObject.SetActive(true);
			m_playerInfoObject.SetActive(false);
			m_signOutBtnObject.SetActive(false);

		}
	}

	private void LoginGPGS()
	{
		Notify.ShowWorkingBlocker();
		LorratoGPGS.Authenticate(AuthenticateResult);
	}

	private void SignOut()
	{
		LorratoGPGS.SignOut();

		m_loginObject.SetActive(true);
		m_playerInfoObject.SetActive(false);
		m_signOutBtnObject.SetActive(false);
	}

	private void AuthenticateResult(bool b)
	{
		// A failed sign-in hides the blocker and shows a failure notice. On success the blocker
		// stays up until GetRankResult.
		if(b){

			//submit score
			int localScore = RecordHelper.CalculateScoreSum(m_st, m_chapterCollection);

			if(localScore > 0){
				LorratoGPGS.SubmitScore(SubmitScoreResult, localScore);
			}else{
				//we don't have any score, just get the rank in this case.
				LorratoGPGS.GetPlayerWorldRank(GetRankResult);
			}

		}else{
			Notify.HideWorkingBlocker();
			Notify.Show("GPGS_Connect_Failed", false);
		}
	}

	private void SubmitScoreResult(bool b)
	{
		if(b){
			LorratoGPGS.GetPlayerWorldRank(GetRankResult);
		}else{
			// A failed submit signs the player out again, so the next UpdateDisplay shows the
			// login view.
			LorratoGPGS.SignOut();
			
			Notify.HideWorkingBlocker();
			Notify.Show("GPGS_Connect_Failed", false);
		}
	}

	private void GetRankResult(string rankData)
	{
		Notify.HideWorkingBlocker();
		m_rankStr = rankData;

		m_rankLabel.text = Hermes.GetLocalizedString(
			Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"GPGS_World_Rank")
			+ ": " + m_rankStr;

		// This switches from the login view to player info. If rankData was empty, UpdateDisplay
		// asks for the rank once more through UpdateRankResult.
		UpdateDisplay();
	}

	private void UpdateRankResult(string rankData)
	{
		//No matter success or not.
		Notify.HideWorkingBlocker();
		m_rankStr = rankData;

		m_rankLabel.text = Hermes.GetLocalizedString(
			Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"GPGS_World_Rank")
			+ ": " + m_rankStr;
	}

	private void ShowLeaderboard()
	{
		LorratoGPGS.ShowLeaderBoard();
	}

}
