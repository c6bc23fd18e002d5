// Stand-ins for the Mobile Native popups plugin: the device's dialogs are printed, and the button
// the player presses comes back through the popup object's onPopUpCallBack (SendMessage).
using System;
using UnityEngine;

public enum MNDialogResult { YES, NO, RATED, REMIND, DECLINED }

public static class MNAndroidNative
{
    public static void showMessage(string title, string message, string ok)
    {
        Debug.Log("[dialog] " + title + " / " + message + " [" + ok + "]");
    }
}

public static class MNIOSNative
{
    public static void showMessage(string title, string message, string ok)
    {
        Debug.Log("[dialog] " + title + " / " + message + " [" + ok + "]");
    }
}

public class MobileNativeRateUs
{
    string title, message, yes, later, no, appleId, androidAppUrl;
    public Action<MNDialogResult> OnComplete = delegate {};

    public MobileNativeRateUs(string title, string message, string yes, string later, string no)
    {
        this.title = title;
        this.message = message;
        this.yes = yes;
        this.later = later;
        this.no = no;
    }

    public void SetAppleId(string id) { appleId = id; }

    public void SetAndroidAppUrl(string url) { androidAppUrl = url; }

    public void Start()
    {
        MNRateUsPopUp popup = new GameObject("RateUsPopUp").AddComponent<MNRateUsPopUp>();
        popup.title = title;
        popup.message = message;
        popup.OnComplete = OnComplete;
        Debug.Log("[dialog] " + title + " / " + message + " [" + yes + "] [" + later + "] [" + no + "]");
    }
}

// The rate dialog's popup object: buttons 0 rate, 1 later, 2 no.
public class MNRateUsPopUp : MNPopup
{
    public void onPopUpCallBack(string buttonIndex)
    {
        MNDialogResult[] results = { MNDialogResult.RATED, MNDialogResult.REMIND, MNDialogResult.DECLINED };
        OnComplete(results[int.Parse(buttonIndex)]);
        Destroy(gameObject);
    }
}
