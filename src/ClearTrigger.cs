using UnityEngine;
using System;

public class ClearTrigger : MonoBehaviour
{
    // ターゲットがゴールに入ったときに呼ばれる
    public event Action OnClear = () => { return; };

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Target")
        {
            OnClear();
        }
    }
}
