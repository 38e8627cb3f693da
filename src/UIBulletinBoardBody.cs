/*
 * Hosts the bulletin board's achievement, archive, score and config panels, and switches between
 * them when the tab strip reports a selection. Initialize localizes the tab labels, loads the save
 * once and hands it to every panel. Show stores the close callback, cash display and scene
 * reference, plays the cover-hiding animation and enables input 0.4 s later. Every exit path plays
 * the cover animation, disables input and calls the close callback 0.4 s later, so
 * m_enableOperation gates panel actions and tab presses during these transitions.
 */
using UnityEngine;

public class UIBulletinBoardBody : MonoBehaviour {

	public UIBulletinBoardTabs	m_bulletinBoardTabs;
	public UIBulletinBoardAchievement m_bulletinBoardAchievement;
	public UIBulletinBoardConfig	m_bulletinBoardConfig;
	public UIBulletinBoardArchive	m_bulletinBoardArchive;
	public UIBulletinBoardScoreSum	m_bulletinBoardScoreSum;

	public UILabel	m_achievementTabLabel;
	public UILabel	m_archiveTabLabel;
	public UILabel	m_scoreTabLabel;
	public UILabel	m_configTabLabel;


	private Camp.OnUICloseDelegate m_onUICloseDelegate;

	private UICashDisplay m_cashDisplayRef;

	private CampSceneMage m_campSceneMageRef;

	private SaveTrunk m_playerSaveTrunk;

	private Camp m_camp;

	/// <summary>
	/// Starts false so nothing reacts before the opening delay ends; EnableOperation and
	/// DisableOperation change it together with the tab strip's own flag.
	/// </summary>
	private bool m_enableOperation = false;



	public void Initialize(UIBulletinBoardArchiveItem.ItemClickedDelegate itemClickedDelegate,
		Camp camp)
	{
		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(this.gameObject);

		m_camp = camp;

		m_achievementTabLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"uitab_achievement");

		m_archiveTabLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"uitab_archive");

		m_scoreTabLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"uitab_score");

		m_configTabLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"uitab_config");

		// This one SaveTrunk instance goes to every panel, so a change made by one panel is seen
		// by the others and by OnRefreshCashDisplay.
		m_playerSaveTrunk = SLWiz.GetSave();

		m_bulletinBoardAchievement.Setup(m_playerSaveTrunk, OnRefreshCashDisplay);
		m_bulletinBoardAchievement.Show();

		m_bulletinBoardConfig.Setup(m_playerSaveTrunk, m_camp,
			OnUnlockStoryLevels, OnRestoreUnlockHistory, OnOpenDonateDialog);

		m_bulletinBoardScoreSum.Setup(m_playerSaveTrunk,
			Hermes.GetChapterCollection());

		m_bulletinBoardArchive.Setup(Hermes.GetDialogueIDsToProgress(m_playerSaveTrunk),
			itemClickedDelegate);
	}

	public void Show(Camp.OnUICloseDelegate onUICloseDelegate, UICashDisplay cashDisplay,
		CampSceneMage campSceneMage)
	{
		m_onUICloseDelegate = onUICloseDelegate;
		m_cashDisplayRef = cashDisplay;
		m_campSceneMageRef = campSceneMage;

		GetComponent<Animation>().Play("HideBoardCover");

		// Invoke finds methods by name, so renaming EnableOperation or CheckTutorial breaks these
		// delayed calls without a compile error.
		Invoke("EnableOperation", 0.4f);
		Invoke("CheckTutorial", 0.4f);

		// The tab delegate is set here, not in Initialize, so tab switches are forwarded only
		// after Show has run.
		m_bulletinBoardTabs.SetOnTabSwitchDelegate(OnTabSwitch);


	}

	private void CheckTutorial()
	{
		TutoHelper.CheckAndRunTutorial(37);
	}

	private void EnableOperation()
	{
		m_enableOperation = true;
		m_bulletinBoardTabs.SetEnable(true);
	}

	private void DisableOperation()
	{
		m_enableOperation = false;
		m_bulletinBoardTabs.SetEnable(false);
	}



	//=============================================================


	private void OnCloseButton()
	{
		if(m_enableOperation){

			SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
			Ekho.PlaySound(soundEkhoData.m_closeButtonPressSE);

			GetComponent<Animation>().Play("ShowBoardCover");

			// Disabling right away makes a second press during the 0.4 s wait fail the
			// m_enableOperation check, so it cannot schedule another close.
			DisableOperation();

			Invoke("CallOnBoardBodyCloseDelegate", 0.4f);

            AchievementChecker.CheckAllUnsharedAchievements();
		}
	}

	private void CallOnBoardBodyCloseDelegate()
	{
		if(m_onUICloseDelegate != null){
			m_onUICloseDelegate();
		}
	}

	private void OnTabSwitch(int index)
	{
		if(m_enableOperation){

			SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
			Ekho.PlaySound(soundEkhoData.m_tabPressSE);

			// Indices follow the tab strip: 0 achievement, 1 archive, 2 score, 3 config. Any other
			// value plays the sound but changes no panel.
			switch(index){
			case 0:{
					//display achievement
					m_bulletinBoardAchievement.Show();
					m_bulletinBoardConfig.Hide();
					m_bulletinBoardArchive.Hide();
					m_bulletinBoardScoreSum.Hide();
				}
				break;
			case 1:{
					//display archive
					m_bulletinBoardArchive.Show();
					m_bulletinBoardAchievement.Hide();
					m_bulletinBoardConfig.Hide();
					m_bulletinBoardScoreSum.Hide();
				}
				break;
			case 2:{
					//display score
					m_bulletinBoardConfig.Hide();
					m_bulletinBoardAchievement.Hide();
					m_bulletinBoardArchive.Hide();
					m_bulletinBoardScoreSum.Show();
				}
				break;
			case 3:{
					//display settings
					m_bulletinBoardAchievement.Hide();
					m_bulletinBoardConfig.Show();
					m_bulletinBoardArchive.Hide();
					m_bulletinBoardScoreSum.Hide();
				}
				break;
			}

		}
	}

	private void OnRefreshCashDisplay()
	{
		// Reads cash from the shared save at call time. m_cashDisplayRef is only assigned in Show,
		// so this relies on Show having run first.
		m_cashDisplayRef.SetDisplayValue(m_playerSaveTrunk.Cash());
	}

	private void OnRestoreUnlockHistory()
	{
		if(m_enableOperation){
			GetComponent<Animation>().Play("ShowBoardCover");
			
			DisableOperation();
			
			// The close is scheduled before the restore request starts, so the board closes
			// whatever that request's outcome.
			Invoke("CallOnBoardBodyCloseDelegate", 0.4f);

			if(m_campSceneMageRef != null){
				m_campSceneMageRef.TryRestoreUnlockHistory();
			}
		}
	}

	private void OnUnlockStoryLevels()
	{
		if(m_enableOperation){
			GetComponent<Animation>().Play("ShowBoardCover");
			
			DisableOperation();
			
			Invoke("CallOnBoardBodyCloseDelegate", 0.4f);

			if(m_campSceneMageRef != null){
				m_campSceneMageRef.ExecuteStoryLevelsPurchase();
			}
		}
	}

	private void OnOpenDonateDialog()
	{
		if(m_enableOperation){
			GetComponent<Animation>().Play("ShowBoardCover");

			DisableOperation();

			Invoke("CallOnBoardBodyCloseDelegate", 0.4f);

		}
	}

	/// <summary>
	/// HideArchive and ShowArchive toggle the archive panel directly, without changing the tab
	/// strip's active index.
	/// </summary>
	public void HideArchive()
	{
		m_bulletinBoardArchive.Hide();
	}

	public void ShowArchive(){
		m_bulletinBoardArchive.Show();
	}


}
