/*
 * Makes a vacuumable target slow down over time, drop when released, and play a collision sound
 * after its first contact.
 */
using UnityEngine;

public class Target : MonoBehaviour
{
    bool bCheck, bFirstCollision;

    void Start()
    {
        bCheck = false;
        bFirstCollision = true;
    }

    // Update is called once per frame
    void Update()
    {
        //drag of velocity
        GetComponent<Rigidbody2D>().velocity *= (1.0f - Time.deltaTime);

        // bCheck is set while the target is inside a trigger; releasing the mouse button there
        // makes the target drop.
        if (bCheck && !Input.GetMouseButton(0)) { DropTarget(); }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        DropTarget();
    }

    void DropTarget()
    {
        Vector2 v = GetComponent<Rigidbody2D>().velocity;
        // Dropping keeps the horizontal speed, sets a fixed downward speed of 5, and stops any
        // spin.
        v.y = -5.0f;
        GetComponent<Rigidbody2D>().velocity = v;
        GetComponent<Rigidbody2D>().angularVelocity = 0.0f;

        bCheck = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        bCheck = true;
    }

	void OnCollisionEnter2D(Collision2D col) {
		// The first collision is silent and only clears the flag.
		if( bFirstCollision ) {
			bFirstCollision = false;
			return;
		}
		if(	col.gameObject.tag == "Plank"	||
			col.gameObject.tag == "Piston"	) { return; }
		MonoSingleton<SoundManager>.instance.PlaySE("CollisionObstacle", false);
	}
}
