using UnityEngine;
using System;

public class ClearCircle : MonoBehaviour
{
	// クリアエフェクトが終わった時に呼ばれる.
    public event Action AfterExpand = () => {};

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    /// <summary>
    /// The "Expand" animation must call OnEndExpand through an animation event, or AfterExpand
    /// never fires.
    /// </summary>
    public void Expand()
    {
        var animator = GetComponent<Animator>();
        animator.SetTrigger("Expand");
    }

    // 外部からの呼び出し用(アニメーションのイベントに登録)
    public void OnEndExpand()
    {
        AfterExpand();
    }
}
