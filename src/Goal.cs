using UnityEngine;

/// <summary>
/// Has no behaviour of its own; PlayManager deactivates its GameObject on clear.
/// </summary>
public class Goal : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
