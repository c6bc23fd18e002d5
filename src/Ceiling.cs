using UnityEngine;

public class Ceiling : MonoBehaviour 
{
	[SerializeField]
	private GameObject obstacle;

	// Use this for initialization
	void Start () 
	{
		GameObject o = Instantiate(obstacle, transform.position, Quaternion.Euler(0,0,0));
		// Stretched 36 along x at the ceiling's position, unrotated.
		o.transform.localScale = new Vector3(36, 1, 1);
		o.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
