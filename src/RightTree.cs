/*
 * On Start, places this object to the right of the camera centre at 0.41 times the sum of the
 * visible world width and its own x scale.
 */
using UnityEngine;

public class RightTree : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Camera cam = Camera.main;
		Vector3 screenLT = new Vector3(0.0f, Screen.height, 0.0f);
		Vector3 screenRT = new Vector3(Screen.width, Screen.height, 0.0f);
		Vector3 worldLT = cam.ScreenToWorldPoint(screenLT);
		Vector3 worldRT = cam.ScreenToWorldPoint(screenRT);
		float worldScreenWidth = worldRT.x - worldLT.x;
		// For example, a width of 10 and a scale of 2 give camera x plus 4.92. The y and z
		// coordinates are kept as they are.
		float x = cam.transform.position.x + 0.41f * (worldScreenWidth + this.transform.localScale.x);
		Vector3 pos = new Vector3(x, this.transform.position.y, this.transform.position.z);
		this.transform.position = pos;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
