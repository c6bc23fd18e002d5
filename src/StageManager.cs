using UnityEngine;

public class StageManager : MonoBehaviour
{
    // ステージ番号ごとのマップ上のボタン
    public static CircleButton[] buttons;

    void Awake()
    {
        buttons = new CircleButton[GameManager.GetStageNum()];
        foreach (ButtonParent parent in GetComponentsInChildren<ButtonParent>())
        {
            buttons[parent.stageNo] = parent.GetComponentInChildren<CircleButton>();
        }
    }
}
