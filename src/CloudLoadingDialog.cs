/*
 * Modal dialog that asks for a save ID and reports the user's choice through one of the two
 * callbacks passed to Show. Show stores both callbacks, fills the localized texts and plays the
 * expand animation, which also enables the buttons. Either button first closes the dialog and then
 * invokes its callback; the download callback receives the ID label's text. Close disables input
 * at once and destroys the object 0.2 seconds later, so Show must run before any button is used.
 */
using UnityEngine;

public class CloudLoadingDialog : MonoBehaviour {

	public delegate void OnDownloadCancelDelegate ();
	public delegate void OnDownloadConfirmDelegate (string inputID);
	private OnDownloadCancelDelegate m_onDownloadCancelDelegate;
	private OnDownloadConfirmDelegate m_onDownloadConfirmDelegate;

	public UILabel m_infoText1;
	public UILabel m_infoText2;

	public UILabel m_saveIDLabel;

	public UILabel m_downloadBtnLabel;
	public UILabel m_cancelBtnLabel;

	/// <summary>
	/// Gate for the button handlers. It is true only between an expand and the next collapse or
	/// close, so clicks during those animations are ignored.
	/// </summary>
	private bool m_enableOperation = false;
	
	public void Show(OnDownloadCancelDelegate onDownloadCancelDelegate,OnDownloadConfirmDelegate onDownloadConfirmDelegate){

		m_onDownloadCancelDelegate = onDownloadCancelDelegate;
		m_onDownloadConfirmDelegate = onDownloadConfirmDelegate;

		LocalizeFontSwitcher.ScanAndReplaceAllLocalizedLabelInGameObjectByUsingLanguage(gameObject);
		m_infoText1.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Confirm_Download");
		
		m_infoText2.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Input_Id");
		
		m_downloadBtnLabel.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Download");
		
		m_cancelBtnLabel.text =  Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.General, GameDef.UsingLanguage, "Parse_Cancel");
		
		GetComponent<Animation>().Play("ExpandDialog");
		m_enableOperation = true;
	}

	void OnCancelBtn(){
		if(m_enableOperation){
			Close();
			m_onDownloadCancelDelegate();
		}
	}

	void OnDownloadBtn(){
		if(m_enableOperation){
			Close();
			// The ID is passed exactly as the label shows it, including when the label is empty.
			m_onDownloadConfirmDelegate(m_saveIDLabel.text);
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
