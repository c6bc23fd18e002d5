/*
 * Shows a one-button Android message. Create puts this component on a new GameObject, sets its
 * text and the button label (default "Ok"), and init hands them to MNAndroidNative.showMessage.
 */
using UnityEngine;

public class MNAndroidMessage : MNPopup {
		
	public string ok;
	
	
	public static MNAndroidMessage Create(string title, string message) {
		return Create(title, message, "Ok");
	}
	
	public static MNAndroidMessage Create(string title, string message, string ok) {
		
		GameObject go =  new GameObject("AndroidPopUp");
		MNAndroidMessage CallBack = go.AddComponent<MNAndroidMessage>();
		CallBack.title = title;
		CallBack.message = message;
		CallBack.ok = ok;

		
		CallBack.init ();
		return CallBack;
	}
	
	
	public void init() {
		MNAndroidNative.showMessage(title, message, ok);
	}
	
	/// <summary>
	/// Reports YES whatever buttonIndex holds, then destroys the popup's GameObject.
	/// </summary>
	public void onPopUpCallBack(string buttonIndex) {		
		OnComplete(MNDialogResult.YES);
		Destroy(gameObject);
	}
	
	
}
