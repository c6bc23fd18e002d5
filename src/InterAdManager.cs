/*
 * Decides after a clear whether to show an interstitial ad, counting skipped chances in the
 * AdStage preference. It ends by raising OnEndInterAd, either at once or later from the Adfurikun
 * close callbacks.
 */
using UnityEngine;
using System;

// Adfuriとアプロヴィンを管理するスクリプト
public class InterAdManager : MonoBehaviour
{
    // 頻度
    public static int adCount = 4;

    // Adfuriの終了通知が来た場合に呼ばれる.
    public event Action OnEndInterAd = () => { return; };

    // インター広告を表示するか判定する
    public void ShowInterAd()
    {
        // 回数をチェック
        int nSkipStage = PlayerPrefs.GetInt("AdStage");

        // 一定回数ごとにadfuriorアプロヴィン
        if (nSkipStage >= adCount && GameManager.currentStage != 0)
        {
            // With adCount at 4, AdStage climbs 1, 2, 3, 4 over successive calls, and the ad shows
            // at 4 before the count resets to 1; stage 0 never shows one.
            ShowAdfuriOrAppLovinInterAd();
        }
        // そのほかの場合
        else
        {
            NotShowInterAd(nSkipStage);
        }
    }

    // Adfuriが表示できるか
    // できない場合はアプロヴィンの事前読込を開始する
    private bool IsShowAdfurikun()
    {
        // ジャパンならアドファーで
        bool bIsJapan = Application.systemLanguage == SystemLanguage.Japanese;
        if (bIsJapan )
        {
            // Devices set to Japanese always go to AdfurikunUtility.
            return true;
        }
        // ロードが終わっていなければ開始
        if( !AppLovin.HasPreloadedInterstitial() )
        {
            AppLovin.PreloadInterstitial();
            // When no AppLovin interstitial is preloaded, this also falls back to AdfurikunUtility
            // while a preload starts.
            return true;
        }
        return false;
    }

    // Adfuriorアプロヴィンのいずれかを表示させる
    private void ShowAdfuriOrAppLovinInterAd()
    {
        // そのあとクリアはしたら、再度スキップ数をカウントする
        PlayerPrefs.SetInt("AdStage", 1);

        // GAを飛ばす
        GameManager.SetGAStageLogEvent("Show InterAd");

        // アドファーを表示する
        if ( IsShowAdfurikun() )
        {
            // OnEndInterAd is raised later from one of the Adfurikun callbacks below, not here.
            AdfurikunUtility.instance.showIntersAd( gameObject, 0 );
        }
        // アプロヴィンを表示する
        else
        {
            AppLovin.ShowInterstitial();
            // The AppLovin path finishes right after the show call, without waiting for the ad to
            // close.
            FinishInterAd();
        }
    }

    // インターを表示しない場合.
    private void NotShowInterAd(int adStage)
    {
        // インター画像を出さないフラグにする
        PlayerPrefs.SetInt("AdStage", ++adStage );

        // GAを飛ばす
        GameManager.SetGAStageLogEvent("Not show InterAd");

        // 処理終了
        FinishInterAd();
    }

    // インター広告を使った処理完了
    private void FinishInterAd()
    {
        OnEndInterAd();
    }

    //-----共通コールバック
    //! カスタムインター画像を閉じたとき
    private void AdfurikunIntersAdCustomClose(int index)
    {
        FinishInterAd();
    }

    //! ダミー画像の閉じるボタンを押下したときに、呼び出されます。
    private void AdfurikunIntersAdClose(int index)
    {
        FinishInterAd();
    }

    //! ダミー画像を表示しないことが決まったときに呼び出されます。
    private void AdfurikunIntersAdNotDisplayed(int index)
    {
        FinishInterAd();
    }

    // 初期化処理
    void Start()
    {
        // アプロヴィン初期化
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        // Registers this object's name as the listener for AppLovin events.
        AppLovin.SetUnityAdListener( this.name );
    }

    //! アプロビン用コールバック
    private void onAppLovinEventReceived(string ev)
    {
        // Once an interstitial is hidden, the next one is preloaded.
        if (string.Equals(ev, "HIDDENINTER"))
        {
            // 再読込
            AppLovin.PreloadInterstitial();
        }
    }
}
