/*
 * Animates the light's charge display with five bar sprites whose animations play out of phase and
 * whose alpha rises while the light charges.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UFO
{
	public class LightAnimationController : MonoBehaviour
	{
		[SerializeField]GameObject barPrefab;

		[SerializeField]float max_alpha, min_alpha, charge_time;
		float charge;

		List<GameObject> bars = new List<GameObject>();
		readonly int barCount = 5;

		void Awake() {
			// The bars are created once in Awake, so turning the object off and on again reuses
			// them.
			for(int i = 0; i < barCount; i++) {
				GameObject go = Instantiate(barPrefab);
				go.transform.parent = transform;
				bars.Add(go);
			}
		}

		void OnEnable() {
			// OnEnable restarts the fade from min_alpha and restarts the staggered animation.
			charge = 0.0f;
			ChangeAlpha();
			StartAnimation();
		}

		// Update is called once per frame
		void Update () {
			ChangeAlpha();
        }

		void ChangeAlpha() {
			if(charge >= charge_time) { return; }
			if(charge < charge_time) {
				charge += Time.deltaTime;
			}
			// The alpha rises linearly. For example, min 0.2, max 1 and charge_time 1 give 0.6 at
			// a charge of 0.5.
			float alpha = (max_alpha - min_alpha) * charge / charge_time + min_alpha;
			foreach(GameObject bar in bars) {
				SpriteRenderer sr = bar.GetComponent<SpriteRenderer>();
				sr.color = new Color(1.0f, 1.0f, 1.0f, alpha);
			}
		}

		void StartAnimation() {
			float time = bars[0].GetComponent<Animator>().runtimeAnimatorController.animationClips[0].length;
			for(int i = 0; i < barCount; i++) {
				// Bar i starts i/5 of the way into the clip. A 1 s clip gives start times of 0,
				// 0.2, 0.4, 0.6 and 0.8 s.
				bars[i].GetComponent<Animator>().PlayInFixedTime("Bar", -1, ((i * time) / barCount));
			}
		}
	}
}
