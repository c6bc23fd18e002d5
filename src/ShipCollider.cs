/*
 * Plays the obstacle collision sound whenever the ship hits anything not tagged Plank or Piston.
 */
using UnityEngine;

public class ShipCollider : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
	void OnCollisionEnter2D(Collision2D col) {
		if(	col.gameObject.tag == "Plank"	||
			col.gameObject.tag == "Piston"	) { return; }
		MonoSingleton<SoundManager>.instance.PlaySE("CollisionObstacle", false);
	}
}
