/*
 * Two-button dialog. Create puts it on a new GameObject with its text; OnOkDel reports YES and
 * OnCancelDel reports NO, and each then destroys that object.
 */
using UnityEngine;

public class MNWP8Dialog : MNPopup {
	
	
	public static MNWP8Dialog Create(string title, string message) {
		
		GameObject go =  new GameObject("WP8Dialog");
		MNWP8Dialog dialog = go.AddComponent<MNWP8Dialog>();
		dialog.title = title;
		dialog.message = message;
		dialog.init();
		return dialog;
	}
	
	public void init() {
	}
	
	
	public void OnOkDel() {
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}

	public void OnCancelDel() {
		OnComplete(MNDialogResult.NO);
		Destroy(gameObject);
	}
	
}
