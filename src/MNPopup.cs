/*
 * Base popup component holding a title, a message and a no-op result callback.
 */
using System;
using UnityEngine;

public class MNPopup : MonoBehaviour {
	
	public string title;
	public string message;

	public Action<MNDialogResult> OnComplete = delegate {};
	
}
