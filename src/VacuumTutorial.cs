/*
 * Keeps the vacuum hint 3 units above the target, passes its height to the Animator, and reports
 * whether the light's collider touches the target.
 */
using UnityEngine;

public class VacuumTutorial : MonoBehaviour
{
	[SerializeField]Target target;
	[SerializeField]UFO.Light ufo_light;

	public bool IsTouchTarget() {
		// This can only be true after the light has charged, because the light's collider stays
		// disabled until then.
		return ufo_light.GetComponent<PolygonCollider2D>().IsTouching(target.GetComponent<CircleCollider2D>());
	}
	void OnEnable() {
		GameManager.SetGAStageLogEvent("Magnet Tutorial");
	}
	
	// Update is called once per frame
	void Update () {
		this.transform.position = target.transform.position + (3.0f * Vector3.up);
		this.GetComponent<Animator>().SetFloat("Position", this.transform.position.y);
	}
}
