/*
 * Plays a collision sound for a plank, but skips its first collision and any hit from an object
 * tagged Piston.
 */
using UnityEngine;

public class Plank : MonoBehaviour
{
    private bool bFirstCollision;

    // Use this for initialization
    void Start()
    {
        bFirstCollision = true;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D col)
    {
        // The first contact is silent, whatever it hits.
        if (bFirstCollision)
        {
            bFirstCollision = false;
            return;
        }

        // ピストンに当たったら音はならさない
        string strTags = col.gameObject.tag;
        if ( strTags == "Piston")
        {
            return;
        }

        MonoSingleton<SoundManager>.instance.PlaySE("CollisionPlank", false);
    }
}
