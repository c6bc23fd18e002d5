using UnityEngine;
using UnityEngine.SceneManagement;

public class Retry : MonoBehaviour
{
    public void OnRetry()
    {
        MonoSingleton<SoundManager>.instance.PlaySE("Button", false);
        TransitionManager.RetryTransition();
    }

    // 同じステージを読み直す
    public static void RetryImpl()
    {
        SceneManager.UnloadScene(StageNameManager.stageAry[GameManager.currentStage]);
        SceneManager.UnloadScene("StageBase");
        GameManager.ChangeStage(GameManager.currentStage);
    }
}
