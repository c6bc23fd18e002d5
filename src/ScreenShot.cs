using UnityEngine;

public class ScreenShot : MonoBehaviour
{
    // シェア用の画像
    public const string fileName = "ScreenShot.png";

    public void TakeScreenShot()
    {
        Application.CaptureScreenshot(fileName);
    }
}
