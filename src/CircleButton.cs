using UnityEngine;

public class CircleButton : MonoBehaviour
{
    // ボタンの半径(画面ピクセル)
    public static float radius = 60.0f;

    public void OnClick()
    {
        int stageNo = GetComponentInParent<ButtonParent>().stageNo;
        // 開いていないステージは押せない
        if (PlayerPrefs.GetInt("Stage" + stageNo) == 0)
        {
            return;
        }

        MonoSingleton<SoundManager>.instance.PlaySE("Button", false);
        GoalImage.SetStagePosition(transform.position, transform.position);
        TransitionManager.MapToGame(stageNo);
    }
}
