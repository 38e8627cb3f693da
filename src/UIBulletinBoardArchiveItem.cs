/*
 * Shows one archived dialogue as a row whose label holds the localized title looked up from the
 * dialogue ID. Setup stores the ID and the click callback. A click forwards the ID only while it
 * is non-empty, so Drop turns the row into an inert "--" placeholder.
 */
using UnityEngine;

public class UIBulletinBoardArchiveItem : MonoBehaviour {

	private string m_ID = string.Empty;

	public UILabel	m_label;

	public delegate void ItemClickedDelegate(string ID);

	private ItemClickedDelegate m_itemClickedDelegate;



	public void Setup(string dialogueID, ItemClickedDelegate itemClickedDelegate)
	{
		m_ID = dialogueID;
		m_itemClickedDelegate = itemClickedDelegate;

		//read the string and insert to label texts
		m_label.text = Hermes.GetLocalizedString(Hermes.LocalizedStringCatType.PlotTitle,
			GameDef.UsingLanguage,
			m_ID + "_title");

		// An empty title only logs a warning; the ID is still kept, so the row stays clickable.
		if(string.IsNullOrEmpty(m_label.text)){
			Debug.LogWarning("Got a empty title for: " + dialogueID);
		}
	}


	public void Drop()
	{
		m_ID = string.Empty;
		m_label.text = "--";
	}

	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}


	//=============================================================

	private void OnClicked()
	{
		if(m_itemClickedDelegate != null && !(string.IsNullOrEmpty(m_ID))){
			m_itemClickedDelegate(m_ID);
		}
	}
	
}
