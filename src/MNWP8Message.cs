/*
 * One-button message. Create attaches it to a new GameObject that holds the text, and
 * onPopUpCallBack reports YES through OnComplete before destroying that object.
 */
using UnityEngine;

public class MNWP8Message : MNPopup {
	
	
	
	public static MNWP8Message Create(string title, string message) {
		
		GameObject go =  new GameObject("WP8Message");
		MNWP8Message message_popup = go.AddComponent<MNWP8Message>();
		
		message_popup.title = title;
		message_popup.message = message;
		

		message_popup.init();
		return message_popup;
	}
	
	public void init() {
	}

	public void onPopUpCallBack() {		
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
	
	
}
