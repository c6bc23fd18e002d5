/*
 * Unity component that holds only a popup title and message.
 */
using UnityEngine;

public class BaseWP8Popup : MonoBehaviour {
	public string title;
	public string message;
}
