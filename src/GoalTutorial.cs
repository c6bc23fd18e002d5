using UnityEngine;

public class GoalTutorial : MonoBehaviour
{
	[SerializeField]Goal goal;

	public GoalTutorial() { }
	void OnEnable() {
		// Logs an analytics event each time the goal hint is shown.
		GameManager.SetGAStageLogEvent("Goal Tutorial");
	}
    void Update()
    {
    }
}
