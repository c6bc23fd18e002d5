/*
 * Handles the UFO's vacuum beam, which is switched on and off every frame by Ship.
 */
using UnityEngine;

namespace UFO
{
	public class Light : MonoBehaviour
	{
		[SerializeField]float power, charge_time;
		float charge;

		void ActivateCollider(bool bActive) {
			this.GetComponent<PolygonCollider2D>().enabled = bActive;
		}

		public void On() {
			this.gameObject.SetActive(true);

            if (!MonoSingleton<SoundManager>.instance.IsPlayingSE("UFOMove"))
            {
                MonoSingleton<SoundManager>.instance.PlaySE("UFOMove", true);
            }

			// On is called on every frame the button is held. The collider stays off until
			// charge_time seconds have built up, so the pull only starts after that delay.
			if(charge < charge_time) {
				charge += Time.deltaTime;
				ActivateCollider(false);
			} else {
				ActivateCollider(true);
			}
		}

		public void Off() {
			this.gameObject.SetActive(false);
            MonoSingleton<SoundManager>.instance.StopSE("UFOMove");
            // Resetting the charge means every new press starts the delay again.
            charge = 0.0f;
		}

		void Vacuum(Collider2D col) {
			Vector3 pos = this.transform.position;
			// Objects are pulled toward a point 1.36 units above the light's position.
			pos.y += 1.36f;

			Vector3 dif = pos - col.gameObject.transform.position;
			Rigidbody2D rb = col.gameObject.GetComponent<Rigidbody2D>();

			// The force grows in proportion to distance times power, so an object twice as far
			// away is pulled twice as hard.
			float magnitude = dif.magnitude * power;
			rb.AddForce(dif.normalized * magnitude);

			// A body moving away from the pull point loses about 10 times deltaTime of its speed
			// each frame, or about 17 percent at 60 fps.
			if(Vector3.Dot(dif, rb.velocity) < 0) {
				rb.velocity *= (1.0f - Time.deltaTime * 10.0f);
			}

			// Each pulled object drops the ship to its minimum speed rate; Ship then lets the rate
			// recover again.
			this.GetComponentInParent<UFO.Ship>().UseMinRate();
		}

        void OnTriggerStay2D(Collider2D col)
        {
			Vacuum(col);
        }
        void OnTriggerEnter2D(Collider2D col)
        {
			Vacuum(col);
        }

        void Start()
        {
			charge = 0.0f;
        }
    }
}
