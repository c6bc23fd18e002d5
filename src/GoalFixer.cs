/*
 * Holds objects tagged Target near a point just above this object, with the same distance-scaled
 * pull and outward damping that Force uses.
 */
using UnityEngine;

public class GoalFixer : MonoBehaviour 
{
    [SerializeField]
    private float power;

	void Fix(Collider2D col)
	{
        // Objects with any other tag are left alone.
        if(col.gameObject.tag != "Target")
        {
            return;
        }

		Vector3 center = transform.position;
		center.y += 0.1f;

		Vector3 force = center - col.gameObject.transform.position;
		Rigidbody2D target = col.gameObject.GetComponent<Rigidbody2D>();
		float scale = force.magnitude * power;
		target.AddForce(force.normalized * scale);

		if(Vector3.Dot(force, target.velocity) < 0)
		{
			target.velocity *= 1f - Time.deltaTime * 10f;
		}
	}

	void OnTriggerStay2D(Collider2D col)
	{
		Fix(col);
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		Fix(col);
	}
}
