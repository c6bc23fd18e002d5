/*
 * Sets up a circular pull zone when it starts. It hides every child, then shows only the child
 * named for the chosen size. It sizes the circle collider and passes a ring radius and a tint to
 * that child's rings and sprites, while the pulling itself comes from the Force base class.
 */
using UnityEngine;

public class CircleForce : Force
{
    public enum Size {
        small,
        middle,
        large
    };

    [SerializeField]
    private Size size;
    [SerializeField]
    private Color color;

	private GameObject force;

	void Start()
	{
        ChangeForce();
	}

    private void ChangeForce()
    {
        // Turning every child off first leaves the size chosen below as the only visible one.
        for(int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        
        // Any value other than small or middle falls through to the large settings.
        switch(size)
        {
            case Size.small:
                ChangeForce("Small", 0.56f, 1.0f / 3.0f);
                break;

            case Size.middle:
                ChangeForce("Middle", 1.12f, 2.0f / 3.0f);
                break;

            default:
                ChangeForce("Large", 1.6800001f, 1.0f);
                break;
        }
    }

	private void ChangeForce(string name, float colRadius, float donutRadius)
	{
		force = transform.FindChild(name).gameObject;
		GetComponent<CircleCollider2D>().radius = colRadius;

		force.SetActive(true);

		foreach(var donut in force.GetComponentsInChildren<Donut>())
		{
			donut.SetRadius(donutRadius);
		}

		foreach(var sprite in force.GetComponentsInChildren<SpriteRenderer>())
		{
			sprite.color = color;
		}

		force.GetComponent<SpriteMask>().showMaskGraphics = false;
	}
}
