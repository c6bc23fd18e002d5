/*
 * Places this object horizontally, relative to the camera's visible width, when it starts.
 */
using UnityEngine;

public class LeftTree : MonoBehaviour
{
	void Start()
	{
		Camera camera = Camera.main;

		Vector3 s0 = new Vector3(0, Screen.height, 0);
		Vector3 s1 = new Vector3(Screen.width, Screen.height, 0);

		Vector3 p0 = camera.ScreenToWorldPoint(s0);
		Vector3 p1 = camera.ScreenToWorldPoint(s1);

		float w = p1.x - p0.x;

		// With a view 20 units wide and a scale of 2, the x lands 8.36 left of the camera.
		float posX = camera.transform.position.x - 0.38f * (w + transform.localScale.x);

		Vector3 pos = new Vector3(posX, transform.position.y, transform.position.z);

		transform.position = pos;
	}

	void Update()
	{
		
	}
}
