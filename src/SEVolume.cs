using UnityEngine;
using UnityEngine.UI;

public class SEVolume : MonoBehaviour
{
    public void SetVolumeText(float volume)
    {
        GetComponentInChildren<Text>().text = volume.ToString("F1");
    }
}
