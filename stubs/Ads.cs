// Stand-ins for the AppLovin and Adfurikun ad SDKs: no network and no viewer here, so an ad is
// printed and closes at once, calling back as the SDKs do.
using UnityEngine;

public static class AppLovin
{
    static bool loaded;
    static string listener;

    public static void InitializeSdk() { }

    public static void PreloadInterstitial() { loaded = true; }

    public static bool HasPreloadedInterstitial() { return loaded; }

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void ShowInterstitial()
    {
        Debug.Log("[AppLovin] interstitial ad");
        loaded = false;
        GameObject.Find(listener).SendMessage("onAppLovinEventReceived", "HIDDENINTER");
    }
}

public class AdfurikunUtility
{
    public static AdfurikunUtility instance = new AdfurikunUtility();

    public void showIntersAd(GameObject callback, int index)
    {
        Debug.Log("[Adfurikun] interstitial ad " + index);
        callback.SendMessage("AdfurikunIntersAdClose", index);
    }
}
