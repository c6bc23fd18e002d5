using UnityEngine;

public class Tutorial : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		// Only this component's presence in the scene switches the tutorial on.
		TutorialManager.StartTutorial();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
