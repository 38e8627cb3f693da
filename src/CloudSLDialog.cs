/*
 * Cloud save tool that uploads the local save, or replaces it with a downloaded one by ID, through
 * the LorratoParse passed to Show. The object ID and local time of the last successful upload are
 * kept in PlayerPrefs. While that ID exists, Show waits for the server's reply before expanding,
 * and the save button refuses another upload. Each server call shows a working blocker and keeps
 * the dialog collapsed. Its finish callback hides the blocker and expands the dialog two seconds
 * later.
 */
using UnityEngine;
using System;

public class CloudSLDialog : MonoBehaviour {

	/// <summary>
	/// Input gate shared by the close, load and confirm paths. Expend and OnGetSaveFinish set it;
	/// Collapse and Close clear it.
	/// </summary>
	private bool m_enableOperation = false;

	private LorratoParse m_lorratoParseRef;

	/// <summary>
	/// PlayerPrefs key for the object ID of the last successful upload. Its presence blocks new
	/// uploads, and a successful download deletes it.
	/// </summary>
	private string OBJECTID_PREF_KEY = "kwoid";

	private string UPDATETIME_PREF_KEY = "kwupt";

	#region Label
	public UILabel m_toolTitleLabel;
	public UILabel m_toolHintLabel;
	public UILabel m_objectIDTagLabel;
	public UILabel m_updateTimeTagLabel;
	public UILabel m_keepIDHintLabel;
	public UILabel m_updatedTimeLabel;
	public UILabel m_objectIDLabel;
	#endregion

	public void Show(LorratoParse lorratoParse){

		m_lorratoParseRef = lorratoParse;
		
		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
		
		m_toolTitleLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_ToolTitle");
		
		m_toolHintLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_ToolHint");
		
		m_objectIDTagLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Tool_SaveID");
		
		m_updateTimeTagLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Tool_UploadTime");
		
		m_keepIDHintLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Tool_Keep_Hint");

		// With a stored ID, the expand is deferred to OnGetSaveFinish, so the buttons stay
		// disabled until the server answers.
		if(PlayerPrefs.HasKey(OBJECTID_PREF_KEY)){

			string objectId = PlayerPrefs.GetString(OBJECTID_PREF_KEY,string.Empty);

			Notify.ShowWorkingBlocker();

			m_lorratoParseRef.GetSaveObject(objectId,OnGetSaveFinish);

		}else{
			//No pre sent
			GetComponent<Animation>().Play("ExpandDialog");

			m_enableOperation = true;
		}
	}

	/// <summary>
	/// Expands and enables input whatever the result. On failure the ID and time labels keep their
	/// prefab text. The shown time comes from prefs, not from updateAt.
	/// </summary>
	private void OnGetSaveFinish(bool b,string objectId,string updateAt){
		Notify.HideWorkingBlocker();
		GetComponent<Animation>().Play("ExpandDialog");
		m_enableOperation = true;

		if(b){
			m_objectIDLabel.text = objectId;
			m_updatedTimeLabel.text =  PlayerPrefs.GetString(UPDATETIME_PREF_KEY,string.Empty);
			m_keepIDHintLabel.gameObject.SetActive(true);
		}
	}

	void OnCloseBtn(){
		if(m_enableOperation){
			Close();
		}
	}

	void OnSaveBtn(){

		// A stored ID means an upload already exists. Show a notice, collapse, and expand again
		// after two seconds instead of uploading.
		if(PlayerPrefs.HasKey(OBJECTID_PREF_KEY)){
			Notify.Show("Parse_Prevent_Upload",false);
			Collapse();
			Invoke("Expend",2.0f);
		}else{

			if(m_enableOperation){

				Collapse();//Collapse current dialog

				// The confirm dialog is parented to the main camera at z 300, and its answer
				// arrives in OnConfirmUploadDialogSelect.
				GameObject selectDialog =  Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "SelectDialog")) as GameObject;
				selectDialog.transform.parent = Camera.main.transform;
				selectDialog.transform.localPosition = new Vector3(0,0,300);
				SelectDialog sd = selectDialog.GetComponent<SelectDialog>();
				if(sd!=null){

					string msg = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Confirm_Upload");
					
					string noBtnStr = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "No");
					
					string yesBtnStr = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Yes");
					
					sd.Show(msg,noBtnStr,yesBtnStr,OnConfirmUploadDialogSelect);

					SoundSpecific ss = Hermes.GetSoundSpecific();
					Ekho.PlaySound(ss.m_openWindowSE);
				}
			}
		}
	}
	
	private void OnConfirmUploadDialogSelect(SelectDialog.ButtonType btnType){
		// The left button (No) just re-expands. Yes leaves the dialog collapsed while the upload
		// runs.
		if(btnType==SelectDialog.ButtonType.ButtonTypeLeft){//No
			Expend();
		}else{//Yes
			Notify.ShowWorkingBlocker();
			m_lorratoParseRef.UploadSaveTrunkToParse(OnUploadSaveTrunkFinish);
		}
	}
	
	private void OnUploadSaveTrunkFinish(bool b,string objectId,string updateAt){
		Notify.HideWorkingBlocker();
		// Re-expands after two seconds on success and on failure, after the notice is shown.
		Invoke("Expend",2.0f);
		if(b){
			//Write receipt to prefs
			PlayerPrefs.SetString(OBJECTID_PREF_KEY,objectId);
			m_objectIDLabel.text = objectId;

			// The stored time is the device's local time at completion, not the server's updateAt.
			DateTime dtNow = DateTime.Now;
			PlayerPrefs.SetString(UPDATETIME_PREF_KEY,dtNow.ToString());
			m_updatedTimeLabel.text = dtNow.ToString();
			
			m_keepIDHintLabel.gameObject.SetActive(true);

			Notify.Show("Parse_Upload_Complete",false);

		}else{
			Notify.Show("Parse_Upload_Failed",false);
		}
	}

	/// <summary>
	/// Like the other buttons, this does nothing while the dialog is collapsed.
	/// </summary>
	void OnLoadBtn(){

		if(!m_enableOperation)
			return;
		Collapse();//Collapse current dialog
		
		// The loading dialog sits at z 400 under the main camera. Its cancel callback re-expands
		// this dialog, and its confirm callback starts the download.
		GameObject cloudLoadingDialog = Instantiate(Resources.Load(ResourcePath.SharePrefabPath + "CloudLoadingDialog")) as GameObject;
		cloudLoadingDialog.transform.parent = Camera.main.transform;
		cloudLoadingDialog.transform.localPosition = new Vector3(0,0,400);
		CloudLoadingDialog cld = cloudLoadingDialog.GetComponent<CloudLoadingDialog>();
		if(cld!=null){
			cld.Show(OnDownloadCancel,OnDownloadConfirm);
		}
	}

	private void OnDownloadCancel(){
		Expend();
	}

	private void OnDownloadConfirm(string inputID){
		Notify.ShowWorkingBlocker();
		m_lorratoParseRef.OverrideSaveTrunkFromParse(inputID,OnDownloadFinish);
	}

	private void OnDownloadFinish(bool b,string objectId,string updateAt){
		Notify.HideWorkingBlocker();
		Invoke("Expend",2.0f);
		if(b){
			// Once the local save has been overridden from the cloud, the upload receipt is
			// cleared so a new upload is allowed again.
			PlayerPrefs.DeleteKey(OBJECTID_PREF_KEY);
			PlayerPrefs.DeleteKey(UPDATETIME_PREF_KEY);
			m_objectIDLabel.text = "--";
			m_updatedTimeLabel.text =  "--";
			m_keepIDHintLabel.gameObject.SetActive(false);
			
			Notify.Show("Parse_Download_Complete",false);
		}else{
			Notify.Show("Parse_Download_Failed",false);
		}
	}

	public void Collapse(){
		GetComponent<Animation>().Play("CollapseDialog");
		m_enableOperation = false;
	}
	
	public void Expend(){
		GetComponent<Animation>().Play("ExpandDialog");
		m_enableOperation = true;
	}
	
	public void Close(){
		m_enableOperation = false;
		GetComponent<Animation>().Play("CollapseDialog");
		Invoke("Sucide",0.2f);
	}
	
	void Sucide(){
		Destroy(gameObject);
	}
}
