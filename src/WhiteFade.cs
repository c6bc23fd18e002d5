using UnityEngine;
using UnityEngine.UI;
using System;

public class WhiteFade : MonoBehaviour
{
    static WhiteFade fade;

    public event Action AfterFadeOutEvent = () => { return; };
    public event Action AfterFastFadeOutEvent = () => { return; };
    public event Action AfterFadeInEvent = () => { return; };

    [SerializeField]
    float fadeTime = 0.5f;
    [SerializeField]
    float fastFadeTime = 0.2f;

    Image image;
    // 1秒あたりのアルファの変化. 0なら止まっている
    float speed;
    bool bFast;

    void Awake()
    {
        fade = this;
        image = GetComponent<Image>();
        SetAlpha(0.0f);
        image.raycastTarget = false;
    }

    public static void FadeOut()
    {
        fade.StartFade(1.0f / fade.fadeTime, false);
    }

    public static void FastFadeOut()
    {
        fade.StartFade(1.0f / fade.fastFadeTime, true);
    }

    public static void FadeIn()
    {
        fade.StartFade(-1.0f / fade.fadeTime, false);
    }

    // フェード中か白い間はタッチを止める
    public bool IsRaycastTarget()
    {
        return image.raycastTarget;
    }

    void StartFade(float s, bool fast)
    {
        speed = s;
        bFast = fast;
        image.raycastTarget = true;
    }

    void SetAlpha(float a)
    {
        Color c = image.color;
        c.a = a;
        image.color = c;
    }

    void Update()
    {
        if (speed == 0.0f)
        {
            return;
        }

        float a = image.color.a + speed * Time.deltaTime;
        if (speed > 0.0f && a >= 1.0f)
        {
            SetAlpha(1.0f);
            speed = 0.0f;
            if (bFast) { AfterFastFadeOutEvent(); }
            else { AfterFadeOutEvent(); }
        }
        else if (speed < 0.0f && a <= 0.0f)
        {
            SetAlpha(0.0f);
            speed = 0.0f;
            image.raycastTarget = false;
            AfterFadeInEvent();
        }
        else
        {
            SetAlpha(a);
        }
    }
}
