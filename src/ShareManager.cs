using UnityEngine;

public class ShareManager : MonoBehaviour
{
    // クリアしてからマップに戻るときはtrue
    public static bool bAfterClear;
}
