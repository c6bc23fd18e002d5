/*
 * Returns from a stage to the stage-select map. OnBack starts a faded transition, and BackToMap
 * performs the scene swap once that fade has finished.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Back : MonoBehaviour
{
	public void OnBack() {
        MonoSingleton<SoundManager>.instance.PlaySE("Button", false);
		TransitionManager.BackToMap();
		GameManager.SetGAStageLogEvent("Back");
	}
	
    public static void BackToMap() {
        MonoSingleton<SoundManager>.instance.StopSE("UFOMove");
        int sceneCount = SceneManager.sceneCount;
        // When a third scene is loaded, it sits at index 2 and is unloaded first. StageBase is
        // unloaded next, and StageSelect is then loaded additively.
        if (sceneCount == 3) SceneManager.UnloadScene(SceneManager.GetSceneAt(2).name);
        SceneManager.UnloadScene("StageBase");
        SceneManager.LoadScene("StageSelect", LoadSceneMode.Additive);
        WhiteFade.FadeIn();
    }
}
