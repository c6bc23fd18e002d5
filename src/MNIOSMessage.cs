/*
 * Shows a one-button iOS message. Create attaches this component to a new GameObject, fills in its
 * text and button label (default "Ok"), and init passes them to MNIOSNative.showMessage.
 */
using UnityEngine;

public class MNIOSMessage : MNPopup {
		
	public string ok;
	
	public static MNIOSMessage Create(string title, string message) {
		return Create(title, message, "Ok");
	}
	
	public static MNIOSMessage Create(string title, string message, string ok) {
		
		GameObject go =  new GameObject("IOSPopUp");
		MNIOSMessage CallBack = go.AddComponent<MNIOSMessage>();
		CallBack.title = title;
		CallBack.message = message;
		CallBack.ok = ok;

		
		CallBack.init ();
		return CallBack;
	}
	
	
	public void init() {
		MNIOSNative.showMessage(title, message, ok);
	}
	
	/// <summary>
	/// Ignores buttonIndex, reports YES and destroys the host GameObject.
	/// </summary>
	public void onPopUpCallBack(string buttonIndex) {		
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
	
	
}
