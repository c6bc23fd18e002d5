using UnityEngine;

public class UpperUfoObstacle : MonoBehaviour 
{
	[SerializeField]
	private GameObject obstacle;

	// Use this for initialization
	void Start () 
	{
		// The 90° rotation makes the 38-long x scale run vertically.
		GameObject o = Instantiate(obstacle, transform.position, Quaternion.Euler(0,0,90));
		o.transform.localScale = new Vector3(38, 1, 1);
		o.transform.parent = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
