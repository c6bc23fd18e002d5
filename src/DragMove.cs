/*
 * Loops this hint object at a constant speed along a line through the camera centre, repeating
 * every 1.5 seconds.
 */
using UnityEngine;

public class DragMove : MonoBehaviour
{
	Vector3 start, end, center;
	float time, maxTime = 1.5f;

    void Start()
    {
		time = 0.0f;
		center = Camera.main.transform.position;
		center.z = 0.0f;
    }
    void Update()
    {
		time += Time.deltaTime;
		if(time > maxTime) { time = 0.0f; }

		float rate = time / maxTime;
		Vector3 dif = end - start;
		// The path is 0.9 times end minus start, centred on the camera. For example, with dif =
		// (10,0,0), the object runs from centre minus 4.5 to centre plus 4.5 on x.
		Vector3 p1 = center - (0.45f * dif);
		Vector3 p2 = center + (0.45f * dif);
		transform.position = Vector3.Lerp(p1, p2, rate);
    }

	public void SetStartRate(float rate) {
		// A rate of 0.5 sets time to 0.75 s, which places the object at the centre of its path.
		time = rate * maxTime;
	}

	public void SetStartEnd(Vector3 s, Vector3 e) {
		start = s;
		end = e;
	}
}
