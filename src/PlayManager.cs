/*
 * Runs the stage clear. The ClearTrigger event plays the sound, swaps images, starts effects,
 * saves progress, reports analytics and achievements, and heads back to the map. Progress lives in
 * the PlayerPrefs keys Stage<n>, where 0 means locked, 1 open and 2 cleared, plus a ClearStage
 * count.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class PlayManager : MonoBehaviour
{
    [SerializeField]
    ClearTrigger clearTrigger;
    [SerializeField]
    Target target;
    [SerializeField]
    Goal goal;
    [SerializeField]
    ClearCircle circle;
    [SerializeField]
    ScreenShot screenShot;

    // クリアを複数回呼ばせないためのフラグ
    bool bClear;

    // Use this for initialization
    void Start()
    {
        bClear = false;

        clearTrigger.OnClear += () =>
        {
            // OnClear may fire repeatedly, but only the first call after Start does anything.
            if (bClear)
            {
                return;
            }
            bClear = true;

			MonoSingleton<SoundManager>.instance.PlaySE("ClearJustFit", false);

            // 画像を切り替える
            SwitchImage();

            // 画像演出(回る)を開始する.
            TargetImage.Rotate();

            // BGMをずっと同じにする
            BGM.ClearSound();

            // スクリーンショットを撮る
            screenShot.TakeScreenShot();

            // ゴールに波および空気砲を吐かせる
            circle.Expand();

            // クリアしてからの処理
            AfterClearEvent();

			// ゲームからマップへ
			TransitionManager.GameToMap();
        };

        // The handler is empty, so nothing here waits for the expand animation.
        circle.AfterExpand += () =>
        {
        };
    }

    // クリアした場合の処理をまとめたもの
    void AfterClearEvent()
    {
        // データの保存処理
        UpdateRecord();

        // レビューしていない場合は、レビューしてねなメッセージ
        RequestReview.Request();

        // GAのレポートを飛ばす.
        GameManager.SetGAStageLogEvent("Clear");
    }

    // 画像データの切り替え処理
    void SwitchImage()
    {
        GoalImage.MoveToStageInitialize();
        target.gameObject.SetActive(false);
        goal.gameObject.SetActive(false);
    }

    // 開けるステージの確認処理
    void UpdateRecord()
    {
        // The key matches those written in GameManager.Awake.
        string key = "Stage" + GameManager.currentStage;

        int status = PlayerPrefs.GetInt(key);

        // Replaying a cleared stage skips the count, score, unlocks and achievements, so each
        // stage counts only once.
        if (status != 2)
        {
            // クリアしたステージ数を増やす.
            int n = PlayerPrefs.GetInt("ClearStage");
            n++;
            PlayerPrefs.SetInt("ClearStage", n);
            // クリアしたことをLeaderBoardに報告.
            RankingUtility.ReportScore(n);

            // nextStage is indexed by the current stage, and each row lists the stages this clear
            // may open.
            int arrayLength = StageNoManager.nextStage[GameManager.currentStage].Length;
            for (int i = 0; i < arrayLength; i++)
            {
                int nextStageNo = StageNoManager.nextStage[GameManager.currentStage][i];
                // A -1 entry unlocks nothing.
                if (nextStageNo != -1)
                {
                    string nextKey = "Stage" + nextStageNo;
                    // A stage already cleared by another route stays cleared.
                    if (PlayerPrefs.GetInt(nextKey) == 0)
                    {
                        PlayerPrefs.SetInt(nextKey, 1);
                    }
                }
            }

            // Achievements fire only when the count hits exactly 1, 10, 25, 50 or 100.
            switch (n)
            {
                case 1:
                    ReportProgress("ACHIEVEMENT_ID_1");
                    break;
                case 10:
                    ReportProgress("ACHIEVEMENT_ID_10");
                    break;
                case 25:
                    ReportProgress("ACHIEVEMENT_ID_25");
                    break;
                case 50:
                    ReportProgress("ACHIEVEMENT_ID_50");
                    break;
                case 100:
                    ReportProgress("ACHIEVEMENT_ID_100");
                    break;

                default:
                    break;
            }
        }

        // Written on every clear, so a replayed stage stays at 2.
        PlayerPrefs.SetInt(key, 2);
    }


    // GooglePlay Achievement 進捗報告
    void ReportProgress(string strID)
    {
        // Reports 100 percent progress for the given ID and only logs whether the report
        // succeeded.
        Social.ReportProgress(strID, 100.0, (bool success) =>
       {
           Debug.Log(success ? "アチーブメント報告は成功しました" : "アチーブメント報告は失敗しました");
       });
    }

    // Update is called once per frame
    void Update()
    {

    }
}
