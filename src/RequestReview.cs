/*
 * Shows a localized rate-this-app prompt at a stored milestone, and moves that milestone according
 * to the player's answer.
 */
using UnityEngine;

public class RequestReview
{
	public static void Request() {
		int clearStage = PlayerPrefs.GetInt("ClearStage");
		int reviewStage = PlayerPrefs.GetInt("ReviewStage");

        // The prompt only appears when the stored clear count exactly equals the stored review
        // milestone.
        if (clearStage != reviewStage) { return; }

		int adStage = PlayerPrefs.GetInt("AdStage");
		// Caps AdStage at adCount minus 1 before the prompt is shown.
		if(adStage >= InterAdManager.adCount) { PlayerPrefs.SetInt("AdStage", InterAdManager.adCount - 1); }

		string title, message;

		string yes = "Rate app";
		string later = "Later";
		string no = "No, thanks";

        // When the milestone equals the total stage count, the text congratulates the player on
        // clearing every stage instead of showing a count.
        bool bLastStage = (reviewStage == GameManager.GetStageNum());

        title = GetTitle(bLastStage, clearStage);
        message = GetSentence(bLastStage);

        // Only the button labels are switched here; the title and message are already localized by
        // the two helpers.
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            yes = "はい";
            later = "あとで";
            no = "いいえ";
        }

        MobileNativeRateUs rate = new MobileNativeRateUs(title, message, yes, later, no);
        rate.SetAppleId("APPLE_APP_ID");
		rate.SetAndroidAppUrl("https://play.google.com/store/apps/details?id=com.example.ufo");
        // The answer arrives later through OnComplete, not as a return value of Start.
        rate.OnComplete += OnRatePopUpClose;
        rate.Start();
	}

    static void OnRatePopUpClose(MNDialogResult result) {
        switch(result) {
        case MNDialogResult.RATED:
            // Rating moves the milestone one past the stage count.
            PlayerPrefs.SetInt("ReviewStage", GameManager.GetStageNum() + 1);
            GameManager.SetGAStageLogEvent("Review");
			break;
        case MNDialogResult.REMIND:
            {
                int r = PlayerPrefs.GetInt("ReviewStage");
                // Choosing later postpones the prompt by 25 stages, capped at the stage count. For
                // example, 10 becomes 35, or becomes 30 when there are 30 stages.
                int next = Mathf.Min(r + 25, GameManager.GetStageNum());
                PlayerPrefs.SetInt("ReviewStage", next);
                GameManager.SetGAStageLogEvent("Later Review");
            }
            break;
        case MNDialogResult.DECLINED:
            // Declining moves the milestone past the stage count, the same as rating.
            PlayerPrefs.SetInt("ReviewStage", GameManager.GetStageNum() + 1);
            GameManager.SetGAStageLogEvent("Don't Review");
            break;
        }
    }

	/// <summary>
	/// The record argument is the clear count that is inserted into the title.
	/// </summary>
	static string GetTitle(bool bLastStage, int record) {
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            if (bLastStage) { return "全ステージクリアおめでとうございます！"; }
            return record.ToString() + "ステージクリアおめでとうございます！";
        }
        if (bLastStage) { return "Congratulations! You have cleared all of the stage."; }
        return "Congratulations! You have cleared " + record.ToString() + " stages.";
	}

	static string GetSentence(bool bLastStage) {
        if (Application.systemLanguage == SystemLanguage.Japanese) {
            return "このアプリを楽しんで頂けたでしょうか？よろしければレビューをお願いします。";
        }
		return "If you enjoy playing this app, would you mind taking a moment to rate it?";
	}
}
