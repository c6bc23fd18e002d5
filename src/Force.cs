/*
 * Pulls any body inside the trigger toward a point offset vertically from this object, and the
 * pull grows with distance.
 */
using UnityEngine;

public class Force : MonoBehaviour 
{
	[SerializeField]
	private float power;
	[SerializeField]
	private float offset;

    protected void Vacuum(Collider2D col)
	{
		Vector3 center = transform.position;
		center.y += offset;

		Vector3 force = center - col.gameObject.transform.position;
		Rigidbody2D target = col.gameObject.GetComponent<Rigidbody2D>();
		float scale = force.magnitude * power;
		target.AddForce(force.normalized * scale);

		// A body moving away from the center loses about 17% of its velocity per frame at 60 FPS.
		if(Vector3.Dot(force, target.velocity) < 0)
		{
			target.velocity *= 1f - Time.deltaTime * 10f;
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		Vacuum(col);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		Vacuum(col);
	}
}
