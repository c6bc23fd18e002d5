/*
 * Moves the UFO by following drags of the first touch, capping its speed with a rate that the
 * vacuum drops to its minimum and that then recovers over time. The light follows the mouse
 * button. The last drag size is stored for the drag tutorial.
 */
using UnityEngine;

namespace UFO
{
	public class Ship : MonoBehaviour
	{
		[SerializeField]Light ufo_light;
		[SerializeField]float speed, min_rate, max_rate;
		float speed_rate;

		Vector2 prevPosition;
		float deltaMagnitude;

		public float GetDeltaMagnitude() { return deltaMagnitude; }
		void Deceleration() {
			GetComponent<Rigidbody2D>().velocity *= (1.0f - Time.deltaTime * 5.0f);
		}
		void AdjustSpeedRate() {
			// The rate grows by 0.3 times (max minus min) per second, so recovering from min to
			// max takes about 3.3 seconds.
			if(speed_rate < max_rate) { speed_rate += 0.3f * (max_rate - min_rate) * Time.deltaTime; }
			if(speed_rate > max_rate) { speed_rate = max_rate; }
		}

		public void UseMinRate() { speed_rate = min_rate; }
		public void LightOn() { ufo_light.On(); }
		public void LightOff() { ufo_light.Off(); }

		void LightOnOff() {
			if (Input.GetMouseButton(0))
			{
				ufo_light.On();
			} else {
				ufo_light.Off();
			}
		}
		void ChangeSpeed(Vector2 deltaPosition) { 
			deltaPosition.x *= GameManager.screenRate.x;
			deltaPosition.y *= GameManager.screenRate.y;
			deltaMagnitude = deltaPosition.magnitude;
			// The drag distance becomes a speed, which is capped at speed_rate times speed. For
			// example, a scaled delta of 10 with speed 1 and dt 0.02 gives 500 before the cap is
			// applied.
			float magnitude = deltaMagnitude * speed / Time.deltaTime;
			magnitude = Mathf.Min(speed_rate * speed, magnitude);
        	GetComponent<Rigidbody2D>().velocity = magnitude * deltaPosition.normalized;
		}

		void Start()
		{
			deltaMagnitude = 0.0f;
			speed_rate = max_rate;
		}

		void Update()
		{
			LightOnOff();
			AdjustSpeedRate();

			// Without a touch the ship only decelerates. Otherwise it also decelerates after any
			// velocity change, by 5 times deltaTime per frame.
			if (Input.touchCount == 0) { Deceleration(); return; }
			if (Input.GetTouch(0).phase == TouchPhase.Began)
			{
				prevPosition = Input.GetTouch(0).position;
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				Vector2 deltaPosition = Input.GetTouch(0).position - prevPosition;
				prevPosition = Input.GetTouch(0).position;
				ChangeSpeed(deltaPosition);
			}
			else if (Input.GetTouch(0).phase == TouchPhase.Ended && Input.touchCount > 1)
			{
				// When the first touch ends while a second touch continues, prevPosition is
				// rebased to the second touch so its next movement does not register as a jump.
				prevPosition = Input.GetTouch(1).position;
			}

			Deceleration();
		}
	}
}
