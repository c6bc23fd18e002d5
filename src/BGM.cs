/*
 * Drives background-music fades through the Animator grabbed in Start. Because that Animator is
 * held in a static field, the static triggers act on whichever BGM object started last.
 */
using UnityEngine;

public class BGM : MonoBehaviour
{
    static Animator anim;

	void Start()
    {
        anim = GetComponent<Animator>();
    }
    void Update()
    {
    }

	public void OnEndFadeOut() {
		MonoSingleton<SoundManager>.instance.PlaySE("GameClear", false);
	}
    public static void ClearSound() {
        anim.SetTrigger("BGMFadeOut");
    }
    public static void BGMFadeIn() {
        anim.SetTrigger("BGMFadeIn");
    }
    
    public void ChangeBGM() { }
}
