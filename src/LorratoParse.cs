/*
 * Stores, fetches and restores a game save as an XML file on a Parse "Save" object. Each public
 * method starts a Parse task together with a Unity poll that repeats every 0.1 s. The task
 * continuation only records the resulting object in m_saveObj; the poll, running on the main
 * thread, sees the task finish, calls the stored callback with objectId and update time (or "--"
 * placeholders), clears its state and cancels itself. All three flows read and clear the one
 * m_saveObj field, so they need to run one at a time.
 */
using UnityEngine;
using System.Collections;
using Parse;
using System.Threading.Tasks;
using System.Text;
using System;

public class LorratoParse : MonoBehaviour {

	public delegate void OnActionFinishDelegate(bool b, string objectId, string updateAt);
	OnActionFinishDelegate m_onGetSaveFinishDelegate;
	OnActionFinishDelegate m_onUploadFinishDelegate;
	OnActionFinishDelegate m_onOverrideFinishDelegate;
	string SAVE_OBJECT_CLASS_NAME = "Save";
	string FILE_KEY = "file";
	string FILE_NAME = "st.txt";
	ParseObject m_saveObj;
	Task m_getSaveObjectTask;
	Task m_uploadSaveTrunkTask;
	Task m_overrideSaveTrunkTask;

	public void GetSaveObject(string objectID, OnActionFinishDelegate onGetSaveFinishDelegate) {
		m_onGetSaveFinishDelegate = onGetSaveFinishDelegate;
		var query = ParseObject.GetQuery(SAVE_OBJECT_CLASS_NAME);
		CancelInvoke("CheckGetSaveFinish");
		// CancelInvoke comes first so that a repeated call leaves only one poll running; the first
		// check runs at once.
		InvokeRepeating("CheckGetSaveFinish", 0, .1f);
		// Cleared before the query so that a failed lookup shows up as null rather than as an
		// earlier object.
		m_saveObj = null;
		m_getSaveObjectTask = query.GetAsync(objectID).ContinueWith(t => GetSaveComplete(t));
	}

	public void UploadSaveTrunkToParse(OnActionFinishDelegate onUploadFinishDelegate) {
		m_onUploadFinishDelegate = onUploadFinishDelegate;
		// The current save is taken as its XML string and wrapped as UTF-8 bytes in a file named
		// by FILE_NAME.
		ParseFile file = new ParseFile(FILE_NAME, Encoding.UTF8.GetBytes(SLWiz.GetSaveXML()));
		// With no object held, a new Save object is created; otherwise the held object gets the
		// new file in place.
		if (m_saveObj == null)
			m_saveObj = new ParseObject(SAVE_OBJECT_CLASS_NAME);
		m_saveObj[FILE_KEY] = file;
		// The local copy lets the continuation save this exact object even if m_saveObj is
		// reassigned before the file save finishes.
		ParseObject saveObj = m_saveObj;
		CancelInvoke("CheckUploadFinish");
		InvokeRepeating("CheckUploadFinish", 0, .1f);
		// The object is saved only once its file is; a failed file save fails the upload.
		m_uploadSaveTrunkTask = file.SaveAsync().ContinueWith(f => f.IsCompletedSuccessfully ? saveObj.SaveAsync() : f).Unwrap().ContinueWith(t => UploadComplete(t));
	}

	public void OverrideSaveTrunkFromParse(string objectID, OnActionFinishDelegate onOverrideFinishDelegate) {
		m_onOverrideFinishDelegate = onOverrideFinishDelegate;
		var query = ParseObject.GetQuery(SAVE_OBJECT_CLASS_NAME);
		CancelInvoke("CheckOverrideGetSaveFinish");
		InvokeRepeating("CheckOverrideGetSaveFinish", 0, .1f);
		m_overrideSaveTrunkTask = query.GetAsync(objectID).ContinueWith(t => OverrideGetSaveComplete(t));
	}

	#region GET SAVED FILE

	/// <summary>
	/// On a failed query, reading task.Result throws inside the continuation, so m_saveObj stays
	/// null and the poll reports failure.
	/// </summary>
	void GetSaveComplete(Task<ParseObject> task) {
		if (!task.IsCompleted) {
			return;
		}
		m_saveObj = task.Result;
	}

	void CheckGetSaveFinish() {
		if (m_getSaveObjectTask != null) {
			if (m_getSaveObjectTask.IsCompleted) {
				if (m_saveObj != null) {
					string objectId = m_saveObj.ObjectId;
					string updateAt = m_saveObj.UpdatedAt.ToString();
					m_onGetSaveFinishDelegate(true, objectId, updateAt);
				} else {
					m_onGetSaveFinishDelegate(false, "--", "--");
				}
				m_saveObj = null;
				m_getSaveObjectTask = null;
				CancelInvoke("CheckGetSaveFinish");
			} else if (m_getSaveObjectTask.IsFaulted) {
				if (m_onGetSaveFinishDelegate != null)
					m_onGetSaveFinishDelegate(false, "--", "--");
				m_saveObj = null;
				m_getSaveObjectTask = null;
				CancelInvoke("CheckGetSaveFinish");
			} else if (m_getSaveObjectTask.IsCanceled) {
				if (m_onGetSaveFinishDelegate != null)
					m_onGetSaveFinishDelegate(false, "--", "--");
				m_saveObj = null;
				m_getSaveObjectTask = null;
				CancelInvoke("CheckGetSaveFinish");
			}
		}
	}

	#endregion

	#region UPLOAD SAVE TRUNK TO PARSE

	/// <summary>
	/// The continuation itself always completes, so a failed save is reported through a null
	/// m_saveObj.
	/// </summary>
	void UploadComplete(Task task) {
		if (task.IsFaulted || task.IsCanceled) {
			m_saveObj = null;
		}
	}

	void CheckUploadFinish() {
		if (m_uploadSaveTrunkTask != null) {
			if (m_uploadSaveTrunkTask.IsCompleted) {
				if (m_saveObj != null) {
					string objectId = m_saveObj.ObjectId;
					string updateAt = m_saveObj.UpdatedAt.ToString();
					// After a successful upload the local save is reset to defaults before the
					// callback runs.
					SLWiz.GetSave().RestoreDefault();
					m_onUploadFinishDelegate(true, objectId, updateAt);
				} else {
					m_onUploadFinishDelegate(false, "--", "--");
				}
				m_saveObj = null;
				m_uploadSaveTrunkTask = null;
				CancelInvoke("CheckUploadFinish");
			} else if (m_uploadSaveTrunkTask.IsFaulted) {
				if (m_onUploadFinishDelegate != null)
					m_onUploadFinishDelegate(false, "--", "--");
				m_saveObj = null;
				m_uploadSaveTrunkTask = null;
				CancelInvoke("CheckUploadFinish");
			} else if (m_uploadSaveTrunkTask.IsCanceled) {
				if (m_onUploadFinishDelegate != null)
					m_onUploadFinishDelegate(false, "--", "--");
				m_saveObj = null;
				m_uploadSaveTrunkTask = null;
				CancelInvoke("CheckUploadFinish");
			}
		}
	}

	#endregion

	#region OVERRIDE FROM SAVE

	/// <summary>
	/// The field is not cleared before this query, so a failed lookup can leave whatever object
	/// m_saveObj already held.
	/// </summary>
	void OverrideGetSaveComplete(Task<ParseObject> task) {
		if (!task.IsCompleted) {
			return;
		}
		m_saveObj = task.Result;
	}

	void CheckOverrideGetSaveFinish() {
		if (m_overrideSaveTrunkTask != null) {
			if (m_overrideSaveTrunkTask.IsCompleted) {
				if (m_saveObj != null) {
					// The save object keeps the file under FILE_KEY; a missing entry makes the
					// poll report failure.
					ParseFile file = m_saveObj.Get<ParseFile>(FILE_KEY);
					if (file != null) {
						// The callback is not called here; the coroutine reports once the download
						// ends, and m_saveObj is left for it to use.
						StartCoroutine(DownloadFromUrl(file.Url));
					} else {
						if (m_onOverrideFinishDelegate != null)
							m_onOverrideFinishDelegate(false, "--", "--");
					}
				} else {
					m_onOverrideFinishDelegate(false, "--", "--");
				}
				m_overrideSaveTrunkTask = null;
				CancelInvoke("CheckOverrideGetSaveFinish");
			} else if (m_overrideSaveTrunkTask.IsFaulted) {
				if (m_onOverrideFinishDelegate != null)
					m_onOverrideFinishDelegate(false, "--", "--");
				m_overrideSaveTrunkTask = null;
				CancelInvoke("CheckOverrideGetSaveFinish");
			} else if (m_overrideSaveTrunkTask.IsCanceled) {
				if (m_onOverrideFinishDelegate != null)
					m_onOverrideFinishDelegate(false, "--", "--");
				m_overrideSaveTrunkTask = null;
				CancelInvoke("CheckOverrideGetSaveFinish");
			}
		}
	}

	IEnumerator DownloadFromUrl(Uri Url) {
		// The object is captured before the yield, because m_saveObj may change while the download
		// runs.
		ParseObject saveObj = m_saveObj;
		WWW request = new WWW(Url.AbsoluteUri);
		yield return request; // Wait till the download is done
		
		// A failed download keeps both the local save and the backup.
		if (!string.IsNullOrEmpty(request.error)) {
			if (m_onOverrideFinishDelegate != null)
				m_onOverrideFinishDelegate(false, "--", "--");
			m_saveObj = null;
			yield break;
		}
		// The downloaded XML text replaces the local save.
		SLWiz.OverrideFromXMLString(request.text);
		if (saveObj != null) {
			// The cloud object is deleted only after the local save has been replaced; the delete
			// task is not awaited and its result is not checked.
			saveObj.DeleteAsync();
		}

		if (m_onOverrideFinishDelegate != null) {
			// The reported id and time come from the captured object, not from m_saveObj.
			m_onOverrideFinishDelegate(true, saveObj.ObjectId, saveObj.UpdatedAt.ToString());
		}
		m_saveObj = null;
	}

	#endregion
}
