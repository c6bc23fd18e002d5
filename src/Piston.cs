/*
 * Drives a rigidbody back and forth along one axis on a sine wave around its start position, and
 * plays a sound on each collision.
 */
using UnityEngine;

public class Piston : MonoBehaviour 
{
	[SerializeField]
	private float radius;
	[SerializeField]
	private float speed;
	[SerializeField]
	private float offset;
	[SerializeField]
	private bool verticalMove;

	private Vector3 origin;

	// Use this for initialization
	void Start () 
	{
		origin = transform.position;

		if(verticalMove)
		{
			// Freezing the other axis and the rotation keeps collisions from pushing it off its
			// track.
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
		}
		else
		{
			GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY | RigidbodyConstraints2D.FreezeRotation;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 pos = origin;

		if(verticalMove)
		{
			pos.y += radius * Mathf.Sin(offset + Time.time * speed);
		}
		else
		{
			pos.x += radius * Mathf.Sin(offset + Time.time * speed);
		}

		// Velocity is set to the gap to the sine target on every frame, so the body chases the
		// target instead of jumping to it.
		Vector3 vel = pos - transform.position;
		GetComponent<Rigidbody2D>().velocity = vel;
	}

	void OnCollisionEnter2D(Collision2D col)
	{
		MonoSingleton<SoundManager>.instance.PlaySE("CollisionPiston", false);
	}
}
