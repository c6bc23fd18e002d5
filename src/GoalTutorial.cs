/*
 * Logs a Goal Tutorial analytics event each time this object is enabled.
 */
using UnityEngine;

public class GoalTutorial : MonoBehaviour
{
	[SerializeField]Goal goal;

	void OnEnable() {
		GameManager.SetGAStageLogEvent("Goal Tutorial");
	}
    void Update()
    {
    }
}
