/*
 * Loops a ring that shrinks from full radius to zero over period, stays hidden for retain, then
 * starts again, with the draw order of sprite and mask tied to its phase.
 */
using UnityEngine;

public class Donut : MonoBehaviour {
	// Scaleを0から戻すのにかかる時間.
	[SerializeField]
	private float period;
	// 再生する時の遅延.
	[SerializeField]
	private float lag;
	// 表示を残しておく時間.
	[SerializeField]
	private float retain;

	// アニメーション1周にかかる時間.
	private float allPeriod;

	// 再生してからの時間.
	private float time;

	// ドーナツの半径.
	private float radius;

	private SpriteRenderer sprite;

    private SpriteMask mask;

	// Use this for initialization
	void Start () 
	{
		// Starting the clock at lag shifts this ring's phase against rings that use other lags.
		time = lag;
		allPeriod = period + retain;

		sprite = GetComponent<SpriteRenderer>();
        mask = GetComponent<SpriteMask>();

		if(allPeriod * 100 + 1 >= 1000)
		{
			Debug.Log("sorting orderがフェードよりも前にきてしまう。");
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		time += Time.deltaTime;
		if(time < period)
		{
			transform.localScale = (period - time) / period * Vector3.one * radius;
		}
		else if(period <= time && time < allPeriod)
		{
			transform.localScale = Vector3.zero;
		}
		else
		{
            time = time - allPeriod;
			transform.localScale = (period - time) / period * Vector3.one * radius;
		}

        if(sprite)
        {
		    // Order falls as the cycle runs: with allPeriod 1.5 and time 0.2, the sprite gets 131
		    // and the mask gets 130, one below it.
		    sprite.sortingOrder = (int)((allPeriod - time) * 100) + 1;
        }

        if(mask)
        {
            mask.getRenderer().sortingOrder = (int)((allPeriod - time) * 100);
        }
	}

	public void SetRadius(float radius)
	{
		this.radius = radius;
	}
}
