using UnityEngine;

public class ButtonParent : MonoBehaviour
{
    public int stageNo;
}
