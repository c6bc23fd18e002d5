/*
 * Keeps the static game state: the current stage, the screen scale factors and the analytics
 * calls. Stages are loaded as additive scenes, so the persistent scene plus StageBase plus one
 * stage scene make three, and GoNextStage and the back-key check rely on that count. Awake
 * registers sound effects, writes any missing PlayerPrefs keys and measures the camera. Start then
 * loads StageSelect if needed and authenticates.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Assigned only in Awake and ChangeStageImpl, so every stage switch must go through them to
    /// keep analytics names in step.
    /// </summary>
    static public int currentStage { get; private set; }

    public static Vector3 screenRate = Vector3.zero;
    public static float mapRate = 0;

    public static int GetStageNum()
    {
        return StageNameManager.stageAry.Length;
    }

    // GAのレポートを飛ばす.
    public static void SetGALogScreen(string strScreen)
    {
        if (GoogleAnalyticsV4.instance)
        {
            GoogleAnalyticsV4.instance.LogScreen(strScreen);
        }
    }
    // GAのレポートを飛ばす.
    public static void SetGAButtonLogEvent(string strCategory)
    {
        if (GoogleAnalyticsV4.instance)
        {
            EventHitBuilder eventHitBuilder = new EventHitBuilder();
            eventHitBuilder.SetEventCategory(strCategory);
            eventHitBuilder.SetEventAction("OnClick");
            GoogleAnalyticsV4.instance.LogEvent(eventHitBuilder);
        }
    }
    // GAのレポートを飛ばす.
    public static void SetGAStageLogEvent(string strAction)
    {
        if (GoogleAnalyticsV4.instance)
        {
            EventHitBuilder eventHitBuilder = new EventHitBuilder();
            eventHitBuilder.SetEventCategory(GetStageNoName());
            eventHitBuilder.SetEventAction(strAction);
            // The label carries the running clear count that PlayManager.UpdateRecord increments.
            eventHitBuilder.SetEventLabel(PlayerPrefs.GetInt("ClearStage").ToString());
            GoogleAnalyticsV4.instance.LogEvent(eventHitBuilder); 
        }
    }

    // ステージNoから、ステージレポート時に使う文字列を返す.
    public static string GetStageNoName()
    {
        // Stage 5 yields "Stage 005 : " followed by its stageAry entry, so the index must lie
        // inside that array.
        return "Stage " + currentStage.ToString("D3") + " : " + StageNameManager.stageAry[currentStage];
    }

    private static void ChangeStageImpl(int stageNo)
    {
        // StageBase is requested before the stage scene, and both are added on top of the scenes
        // already loaded instead of replacing them.
        SceneManager.LoadScene("StageBase", LoadSceneMode.Additive);
        SceneManager.LoadScene(StageNameManager.stageAry[stageNo], LoadSceneMode.Additive);
        currentStage = stageNo;
        SetGALogScreen(GetStageNoName());
        SetGAStageLogEvent("Start");
    }

    public static void ChangeStage(int stageNo)
    {
		// An index at or past the stage count returns without unloading StageSelect or fading.
		if(stageNo >= StageNameManager.stageAry.Length)
		{
			return;
		}

        SceneManager.UnloadScene("StageSelect");
        ChangeStageImpl(stageNo);

        WhiteFade.FadeIn();
    }

    public static bool HasNextStage()
    {
        return currentStage < StageNameManager.stageAry.Length - 1;
    }

    public static void GoNextStage()
    {
        string openStage = string.Empty;
        // With three scenes loaded, the third is taken to be the running stage and is unloaded by
        // its own name.
        int nSceneCount = SceneManager.sceneCount;
        if (nSceneCount == 3)
        {
            openStage = SceneManager.GetSceneAt(2).name;
            SceneManager.UnloadScene(openStage);
        }
        SceneManager.UnloadScene("StageBase");

        int newStageNo = currentStage + 1;
        // After the last stage, play wraps back to stage 0: with 30 stages, stage 29 leads to 0.
        if (newStageNo >= GetStageNum())
        {
            newStageNo = 0;
        }
        ChangeStageImpl(newStageNo);
    }

    void Awake()
    {
        // 60FPS
        Application.targetFrameRate = 60;

        // 音の登録
        var soundManager = MonoSingleton<SoundManager>.instance;
        // Sounds are grouped by volume: 0.85 for this set, then 0.7 and 0.5 for the later sets.
        var sounds = new Dictionary<string, string>();
        sounds.Add("UFOMove", "Sounds/SE/ID1_D_comp");
        sounds.Add("GameClear", "Sounds/SE/ID2_B_comp");
        sounds.Add("Button", "Sounds/SE/ID3_B3_comp");
        sounds.Add("ClearJustFit", "Sounds/SE/ID9_B_comp");
        sounds.Add("ClearRotate", "Sounds/SE/ID10_A_comp");
        soundManager.AddSEs(sounds, 0.85f);

        sounds = new Dictionary<string, string>();
        sounds.Add("CollisionObstacle", "Sounds/SE/ID6_A_comp");
        sounds.Add("CollisionPiston", "Sounds/SE/ID8_A_comp");
        soundManager.AddSEs(sounds, 0.7f);

        sounds = new Dictionary<string, string>();
        sounds.Add("CollisionPlank", "Sounds/SE/ID7_A_comp");
        soundManager.AddSEs(sounds, 0.5f);

        // 0番目のステージからスタートするようにしておく.
        // ゲームにしろエディタにしろ.
        currentStage = 0;

        // フラグを初期化
        for (int i = 0; i <= GetStageNum(); i++)
        {
            // Keys run from Stage0 to the stage count. A value of 1 means open, 0 means locked,
            // and PlayManager writes 2 on a clear. Existing values are never overwritten, so
            // progress survives restarts.
            string strName = "Stage" + i.ToString();
            if (!PlayerPrefs.HasKey(strName))
            {
                if (i == 0)
                {
                    PlayerPrefs.SetInt(strName, 1);
                }
                else
                {
                    PlayerPrefs.SetInt(strName, 0);
                }
            }
        }

        // クリアしたステージ数
        if (!PlayerPrefs.HasKey("ClearStage"))
        {
            PlayerPrefs.SetInt("ClearStage", 0);
        }

        // レビューした場合の表示確認フラグ
        if (!PlayerPrefs.HasKey("ReviewStage"))
        {
            // Like the keys above, this default is written only when the key is missing.
            PlayerPrefs.SetInt("ReviewStage", 25);
        }

        // adfuriが表示される頻度
        if (!PlayerPrefs.HasKey("AdStage"))
        {
            PlayerPrefs.SetInt("AdStage", 1);
        }

        //マップ表示ステージ位置
        if (!PlayerPrefs.HasKey("StagePosition"))
        {
            PlayerPrefs.SetFloat("StagePosition", 1);
        }

        Camera mainCamera = Camera.main;
        Vector3 a = new Vector3(0,0,0);
        Vector3 b = new Vector3(100,100,0);
        // The two points are 100 pixels apart on each axis, so 0.01 times their world difference
        // gives world units per pixel; a camera showing 10 units across 1000 pixels yields 0.01.
        a = mainCamera.ScreenToWorldPoint(a);
        b = mainCamera.ScreenToWorldPoint(b);

        //1像素当画布宽
        screenRate = 0.01f*(b-a);
        float aspect = (float)Screen.width/Screen.height;
        // A 1920 by 1080 screen has an aspect of about 1.78, which gives a mapRate of about 3.16.
        mapRate = aspect*16/9;
    }

    void Start()
    {
        // A single loaded scene means StageSelect is not loaded yet, so it is added on top.
        if (SceneManager.sceneCount == 1)
        {
            SceneManager.LoadScene("StageSelect", LoadSceneMode.Additive);
        }

        // 認証
        RankingUtility.Auth();
    }

    void Update()
    {
        // Androidのバックキーで終了
        AndroidBackButtonCheck();
    }

    void AndroidBackButtonCheck()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // GA 画面遷移と終了を送る
            SetGAStageLogEvent("AndroidBack");

            int nSceneCount = SceneManager.sceneCount;
            // 選択画面でここに来る可能性があるので、その判定を入れる
            var whiteFade = GetComponentInChildren<WhiteFade>();
            // The game backs out to the map only in the three-scene stage state and only while the
            // white fade is not catching raycasts; otherwise the app quits.
            if (nSceneCount == 3 && !whiteFade.IsRaycastTarget())
            {
                // 押下音.
                MonoSingleton<SoundManager>.instance.PlaySE("Button", false);

                // ゲームから戻る
                TransitionManager.BackToMap();
            }
            else
            {
                // 終了
                Application.Quit();
            }
        }
    }
}
