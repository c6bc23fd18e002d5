/*
 * Sizes the box collider from the object's scale when it starts, capped at 0.634 on each axis.
 */
using UnityEngine;

public class PlankBox : MonoBehaviour 
{
    void Saturate(ref float size)
    {
        if (size > 0.634f)
        {
            size = 0.634f;
        }
    }
    // Use this for initialization
    void Start () 
    {	
        // A scale of 2 gives 0.6084, while a scale of 4 gives 0.6504, which Saturate cuts to
        // 0.634.
        float x = transform.localScale.x * 0.021f + 0.5664f;
        float y = transform.localScale.y * 0.021f + 0.5664f;

        Saturate(ref x);
        Saturate(ref y);

        var collider = GetComponent<BoxCollider2D>();
        collider.size = new Vector2(x, y);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
