/*
 * Builds a fixed set of obstacles when it starts: two flat blocks and one rotated triangle, each
 * parented to this object.
 */
using UnityEngine;

public class PopSet : MonoBehaviour 
{
	[SerializeField]
	private GameObject obstacle;
	[SerializeField]
	private GameObject triangleObstacle;

	// Use this for initialization
	void Start () 
	{
		{
			// Positions are world coordinates, so the set does not follow where this object sits.
			GameObject o = Instantiate(obstacle, new Vector3(19,8,1), Quaternion.Euler(0,0,0));
			o.transform.localScale = new Vector3(2, 0.5f, 1);
			o.transform.parent = transform;
		}

		{
			GameObject o = Instantiate(obstacle, new Vector3(21.15f,8,1), Quaternion.Euler(0,0,0));
			o.transform.localScale = new Vector3(2, 0.5f, 1);
			o.transform.parent = transform;
		}

		{
			// The triangle is turned 270 degrees about z and scaled 2 by 2.
			GameObject o = Instantiate(triangleObstacle, new Vector3(19.61f,12.64f,1), Quaternion.Euler(0,0,270));
			o.transform.localScale = new Vector3(2, 2, 1);
			o.transform.parent = transform;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
