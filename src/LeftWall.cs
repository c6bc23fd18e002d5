/*
 * Moves the wall when it starts so it sits just past the left screen edge.
 */
using UnityEngine;

public class LeftWall : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		Camera camera = Camera.main;

		Vector3 s0 = new Vector3(0, Screen.height, 0);
		Vector3 s1 = new Vector3(Screen.width, Screen.height, 0);

		Vector3 p0 = camera.ScreenToWorldPoint(s0);
		Vector3 p1 = camera.ScreenToWorldPoint(s1);

		float w = p1.x - p0.x;

		// Half of the width plus the scale: a view 20 units wide and a scale of 2 put the wall 11
		// left of the camera.
		float posX = camera.transform.position.x - 0.5f * (w + transform.localScale.x);

		Vector3 pos = new Vector3(posX, transform.position.y, transform.position.z);

		transform.position = pos;
	}

	// Update is called once per frame
	void Update()
	{
		
	}
}
