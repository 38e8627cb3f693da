/*
 * Builds the settings panel: a battle healthbar checkbox stored in the player's SaveTrunk, a
 * LorratoFBUser link toggle, save deletion, a rating link, a donation dialog, and the story-level
 * purchase and restore buttons. Setup must run before any handler, since the handlers read m_stRef
 * and m_camp. Setup localizes the fixed labels and sets the checkbox sprite from the save. Show
 * recomputes the login and purchase state each time it is opened. The purchase, restore and donate
 * actions call delegates supplied by the board body, which close the board. Confirmation prompts
 * use an instantiated SelectDialog whose right button means Yes.
 */
using UnityEngine;

public class UIBulletinBoardConfig : MonoBehaviour {

	//Body
	public tk2dSprite m_chekboxBtn;

	public UILabel	m_showBattleHealthbarText;

	public UILabel	m_fbLinkedText;


	//footer
	public UILabel	m_clearSaveBtnText;
	public UILabel	m_rateUsBtnText;
	public UILabel	m_souvenirBtnText;
	public UILabel	m_unlockFullStoryModeBtnText;
	public UILabel	m_restoreUnlockHistoryBtnText;

	public UILabel	m_unlockStatusLabel;

	//unlock
	public GameObject m_unluckStoryMode;
	public GameObject m_retoreUnluckHistory;

	public GameObject m_fbLinkObject;

	public delegate void ConfigDelegate();
	/// <summary>
	/// Assigned in Setup; each may be null, and every button handler checks for null before
	/// calling.
	/// </summary>
	private ConfigDelegate m_onUnlockStoreLevelsDelegate;
	private ConfigDelegate m_onRestoreUnlockHistoryDelegate;
	private ConfigDelegate m_onOpenDonateDialogDelegate;


	private SaveTrunk m_stRef = null;

	private Camp m_camp;

	public void Setup(SaveTrunk st, Camp camp,
		ConfigDelegate onUnlockStoreLevelsDelegate,
		ConfigDelegate onRestoreUnlockHistoryDelegate,
		ConfigDelegate onOpenDonateDialogDelegate)
	{
		m_stRef = st;

		m_camp = camp;

		m_onUnlockStoreLevelsDelegate = onUnlockStoreLevelsDelegate;
		m_onRestoreUnlockHistoryDelegate = onRestoreUnlockHistoryDelegate;
		m_onOpenDonateDialogDelegate = onOpenDonateDialogDelegate;


		//sprite
		//config
		if(m_stRef.m_showPlayerHeadHealthbarInBattle == true)
			m_chekboxBtn.SetSprite("checkbox_b");
		else
			m_chekboxBtn.SetSprite("checkbox_a");

		//Config
		//. DisplayHealthbar_InBattle
		m_showBattleHealthbarText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"Config_DisplayHealthbar_InBattle");

		//. Delete_Save
		m_clearSaveBtnText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"Config_Delete_Save");
		
		//. Rate_Us
		m_rateUsBtnText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"Config_Rate_Us");
		
		//. Souvenir
		m_souvenirBtnText.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"Config_Souvenir");

		m_unlockFullStoryModeBtnText.text = Hermes.GetLocalizedString(
			Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"Config_Purchase_Story_Levels");
					
		m_restoreUnlockHistoryBtnText.text= Hermes.GetLocalizedString(
			Hermes.LocalizedStringCatType.General,
			GameDef.UsingLanguage,
			"Config_Restore_Transaction");
		
		// Sends a Refresh message out so the labels with new text get redrawn.
		NGUITools.Broadcast("Refresh");
	}
	
	public void Show()
	{
		// The panel is activated first. Login and purchase status are then rebuilt on every show,
		// because either can change while the panel is hidden.
		gameObject.SetActive(true);
		
		//FB Link Status
		if(LorratoFBUser.IsLoggedin()){
			
			// Connected shows in cyan and not connected in red; the login and logout callbacks
			// below reuse the same pairing.
			m_fbLinkedText.text = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Config_FB_Connected");
			
			m_fbLinkedText.color = Color.cyan;
			
		}else{
			
			m_fbLinkedText.text = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Config_FB_NotConnected");

			m_fbLinkedText.color = Color.red;
		}

		//u619 whether to unlock story mode
		if(SLWiz.GetSave().IsStoryLevelsPurchased()){

			//hide purchase menu
			m_unluckStoryMode.SetActive(false);
			// The restore button shows only while the story levels are locked.
			m_retoreUnluckHistory.SetActive(false);
			
			//display unlock status
			string unlockedStatusText = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Config_UnlockStatus_Title") + " ";
							
			unlockedStatusText += Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Product_Story_Levels");
			

			// The label text is the localized status title, a space, and then the product name.
			m_unlockStatusLabel.gameObject.SetActive(true);
			m_unlockStatusLabel.text = unlockedStatusText;


		}else{

			//enable purchase menu
			m_unluckStoryMode.SetActive(true);
			// While not purchased, both purchase and restore buttons show and the status label is
			// hidden.
			m_retoreUnluckHistory.SetActive(true);

			//non-display unlock text
			m_unlockStatusLabel.gameObject.SetActive(false);
		}



		NGUITools.Broadcast("Refresh");

	}
	
	public void Hide()
	{
		gameObject.SetActive(false);
	}
	

	//---------------------------------------------

	void OnFBBtn()
	{

		SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
		Ekho.PlaySound(soundEkhoData.m_buttonPressSE);

		// If not logged in, a working blocker stays up through the login chain (FacebookLoginDone,
		// then FacebookGetUserIDDone). If logged in, a Yes/No prompt offers to log out.
		if(!LorratoFBUser.IsLoggedin()){
			Notify.ShowWorkingBlocker();
			LorratoFBUser.Login(FacebookLoginDone);
		}else{

			GameObject selfPrefab = GameObject.Instantiate( Resources.Load(
				ResourcePath.SharePrefabPath + "SelectDialog") ) as GameObject;
			// The dialog hangs under the main camera at 700 units along its local z axis, not
			// under this panel.
			selfPrefab.transform.parent = Camera.main.transform;
			selfPrefab.transform.localPosition = new Vector3(0.0f, 0.0f, 700.0f);


			SelectDialog selfBehavior = selfPrefab.GetComponent<SelectDialog>();
			
			if(selfBehavior != null ){

				string msg = Hermes.GetLocalizedString(
					Hermes.LocalizedStringCatType.General,
					GameDef.UsingLanguage,
					"Config_If_Disconnect_Facebook");


				string btnNoText = Hermes.GetLocalizedString(
					Hermes.LocalizedStringCatType.General,
					GameDef.UsingLanguage,
					"No");

				string btnYesText = Hermes.GetLocalizedString(
					Hermes.LocalizedStringCatType.General,
					GameDef.UsingLanguage,
					"Yes");

				selfBehavior.Show(msg, btnNoText, btnYesText, 
					OnDisconnectFacebookSelected);


				SoundSpecific soundEkhoDataBulletin = Hermes.GetSoundSpecific();
				Ekho.PlaySound(soundEkhoDataBulletin.m_openWindowSE);


			}
		}
	}

	/// <summary>
	/// Login success alone does not update the label: the user ID must be fetched first, and the
	/// blocker stays up until FacebookGetUserIDDone hides it.
	/// </summary>
	private void FacebookLoginDone(bool success)
	{
		if(success){
			LorratoFBUser.GetUserID(FacebookGetUserIDDone);
		}else{
			Notify.HideWorkingBlocker();
			Notify.Show("Facebook_Connect_Failed", false);
		}
	}

	private void FacebookGetUserIDDone(bool success)
	{
		Notify.HideWorkingBlocker();
		
		if(success){
			Notify.Show("Facebook_Connect_Success", false);
			
			//update ui display

			m_fbLinkedText.text = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Config_FB_Connected");
			
			m_fbLinkedText.color = Color.cyan;
			
			NGUITools.Broadcast("Refresh");


		}else{
			Notify.Show("Facebook_Connect_Failed", false);
		}
	}

	private void OnDisconnectFacebookSelected(SelectDialog.ButtonType buttonType)
	{
		SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
		Ekho.PlaySound(soundEkhoData.m_closeWindowSE);
		
		// Left (No) does nothing. Right (Yes) logs out, and the label changes only if Logout
		// returns true.
		switch(buttonType){
		case SelectDialog.ButtonType.ButtonTypeLeft:{
			}break;
		case SelectDialog.ButtonType.ButtonTypeRight:{
				//logout
				if(LorratoFBUser.Logout()){

					m_fbLinkedText.text = Hermes.GetLocalizedString(
						Hermes.LocalizedStringCatType.General,
						GameDef.UsingLanguage,
						"Config_FB_NotConnected");
					
					m_fbLinkedText.color = Color.red;

					NGUITools.Broadcast("Refresh");
				}

			}
			break;
		}

	}

	void OnCheckbtnBtn()
	{
		// Each press flips the saved flag, saves the config at once and swaps the sprite:
		// "checkbox_b" means on and "checkbox_a" means off, matching Setup.
		if(m_stRef.m_showPlayerHeadHealthbarInBattle == true){

			SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
			Ekho.PlaySound(soundEkhoData.m_buttonPressSE);
			
			//toggle it
			m_stRef.m_showPlayerHeadHealthbarInBattle = false;
			m_stRef.SaveConfig();
			m_chekboxBtn.SetSprite("checkbox_a");
		}else {

			SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
			Ekho.PlaySound(soundEkhoData.m_buttonPressSE);
			
			//toggle it
			m_stRef.m_showPlayerHeadHealthbarInBattle = true;
			m_stRef.SaveConfig();
			m_chekboxBtn.SetSprite("checkbox_b");
		}
	}

	void OnDeleteSaveBtn()
	{
		
		// Same camera-attached SelectDialog as the logout prompt; only the right (Yes) answer
		// deletes the save.
		GameObject selfPrefab = GameObject.Instantiate( 
			Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog") ) as GameObject;
		selfPrefab.transform.parent = Camera.main.transform;
		selfPrefab.transform.localPosition = new Vector3(0.0f, 0.0f, 700.0f);
		
		
		SelectDialog selfBehavior = selfPrefab.GetComponent<SelectDialog>();
		
		if(selfBehavior != null ){

			string msg = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Config_Warnning_Delete");


			string btnNoText = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"No");

			string btnYesText = Hermes.GetLocalizedString(
				Hermes.LocalizedStringCatType.General,
				GameDef.UsingLanguage,
				"Yes");

			selfBehavior.Show(msg, btnNoText, btnYesText, 
				OnDeleteSaveSelected);
			

			SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
			Ekho.PlaySound(soundEkhoData.m_openWindowSE);
			
		}
	}



	
	void OnInviteFriendsBtn()
	{
		LorratoFBUser.ShowAppRequestDialog(InviteFriendsResult);
	}

	private void InviteFriendsResult(bool b)
	{
	}

	/// <summary>
	/// These only forward to the board body, which plays the close animation and starts the restore
	/// or purchase flow.
	/// </summary>
	void OnRestoreUnlockHistoryBtn()
	{
		if(m_onRestoreUnlockHistoryDelegate != null){
			m_onRestoreUnlockHistoryDelegate();
		}
	}

	void OnUnlockFullStoryModeBtn()
	{
		if(m_onUnlockStoreLevelsDelegate != null){
			m_onUnlockStoreLevelsDelegate();
		}
	}

	void OnRateUsBtn()
	{
		// Opens the store page, then schedules EarnAchievement44 by name three seconds later.
		Application.OpenURL("market://details?id=com.example.storygame");

		//Give achievement
		Invoke("EarnAchievement44", 3.0f);
	}

	void OnSouvenirBtn()
	{
		GameObject selfPrefab = GameObject.Instantiate( Resources.Load(
			ResourcePath.SharePrefabPath + ResourcePath.DonateDialogObjectName) ) as GameObject;
		selfPrefab.transform.parent = Camera.main.transform;
		selfPrefab.transform.localPosition = new Vector3(0.0f, 0.0f, 700.0f);
		
		
		DonateDialog selfBehavior = selfPrefab.GetComponent<DonateDialog>();
		
		// Passes null as the first argument and the camp's three button handlers for the dialog's
		// choices.
		if(	selfBehavior != null ){

			//no warp shop
			selfBehavior.Show(null, m_stRef, 
				m_camp.OnL1Btn,
				m_camp.OnL2Btn,
				m_camp.OnL3Btn);
			
			SoundSpecific soundEkhoData = Hermes.GetSoundSpecific();
			Ekho.PlaySound(soundEkhoData.m_openWindowSE);
			
		}

		// Runs even when the dialog component is missing, so the board starts its close sequence
		// in both cases.
		if(m_onOpenDonateDialogDelegate != null){
			m_onOpenDonateDialogDelegate();
		}
	}

	private void EarnAchievement44()
	{
		// The guard makes the save and the notice happen only once, however often the button is
		// pressed.
		if(m_stRef.m_earnedAchievement[44] == false){
			
			//earned it
			m_stRef.m_earnedAchievement[44] = true;
			m_stRef.SaveEarnedAchievement();
			
			//show notify
			Notify.ShowAchievement(44);
		}
	}



	//------------------------------------------------
	
	private void OnDeleteSaveSelected(SelectDialog.ButtonType buttonType)
	{
		switch(buttonType){
		case SelectDialog.ButtonType.ButtonTypeLeft:{
			}break;
		// Yes resets the save through RestoreDefault and then quits the application; No just
		// dismisses the dialog.
		case SelectDialog.ButtonType.ButtonTypeRight:{
				//delete
				m_stRef.RestoreDefault();
				
				//quit app
				Application.Quit();
				
			}
			break;
		}
	}
	
	
}
