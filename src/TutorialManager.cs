/*
 * Steps the tutorial hints. Step 1 shows the vacuum hint with a drag hint from the UFO to it. Step
 * 2 starts once the light touches the target and shows a goal hint aimed 3 units above the goal,
 * falling back to step 1 if contact is lost. The clear event jumps to step 3, which hides
 * everything and stops the tutorial.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
	[SerializeField]UFO.Ship ufo;
	[SerializeField]Goal goal;
	[SerializeField]DragMove dragMove;
	[SerializeField]VacuumTutorial vacuumTutorial;
	[SerializeField]GoalTutorial goalTutorial;
	[SerializeField]ClearTrigger clearTrigger;

	/// <summary>
	/// bActive is static so that StartTutorial can switch it on. Start resets it to false, so
	/// StartTutorial only takes effect if it is called after this Start.
	/// </summary>
	static bool bActive;
	int tutorialStep;
	/// <summary>
	/// bSwitch is raised when step 1 hands over to step 2, so that step 2 restarts the drag hint at
	/// its midpoint once.
	/// </summary>
	bool bSwitch;

	public static void StartTutorial() { bActive = true; }
	
	// Use this for initialization
	void Start () {
		bActive = false;
		tutorialStep = 1;

		bSwitch = true;

		vacuumTutorial.gameObject.SetActive(false);
		goalTutorial.gameObject.SetActive(false);
		dragMove.gameObject.SetActive(false);

		// The clear event can set step 3 from any step.
		clearTrigger.OnClear += new System.Action(delegate {
			tutorialStep = 3;
		});
	}
	
	void SetVacuumTutorialActive(bool bActive) {
		if(bActive) {
			// The activeSelf checks avoid calling SetActive again on every frame of a step.
			if(!vacuumTutorial.gameObject.activeSelf) {
				vacuumTutorial.gameObject.SetActive(true);
			}
		}
		else {
			if(vacuumTutorial.gameObject.activeSelf) {
				vacuumTutorial.gameObject.SetActive(false);
			}
		}
	}
	
	void SetGoalTutorialActive(bool bActive) {
		if(bActive) {
			if(!goalTutorial.gameObject.activeSelf) {
				goalTutorial.gameObject.SetActive(true);
			}
		}
		else {
			if(goalTutorial.gameObject.activeSelf) {
				goalTutorial.gameObject.SetActive(false);
			}
		}
	}
	
	void SetDragVacuumGoalTutorial(bool bDrag, bool bVacuum, bool bGoal) {
		SetVacuumTutorialActive(bVacuum);
		SetGoalTutorialActive(bGoal);
		// The drag hint is shown while either the vacuum hint or the goal hint is shown; the bDrag
		// argument plays no part.
		dragMove.gameObject.SetActive(bVacuum || bGoal);
	}
	
	// Update is called once per frame
	void Update () {
		if(!bActive) { return; }

		switch(tutorialStep) {
		case 1:
			SetDragVacuumGoalTutorial(false, true, false);
			dragMove.SetStartEnd(ufo.transform.position, vacuumTutorial.transform.position);
			if(vacuumTutorial.IsTouchTarget()) {
				tutorialStep = 2;
				bSwitch = true;
			}
			break;
		case 2:
			SetDragVacuumGoalTutorial(false, false, true);
			dragMove.SetStartEnd(ufo.transform.position, goal.transform.position + (3.0f * Vector3.up));
			if(bSwitch) { dragMove.SetStartRate(0.5f); bSwitch = false; }
			// Losing contact with the target returns to step 1, which sets bSwitch again on the
			// next handover.
			if(!vacuumTutorial.IsTouchTarget()) {
				tutorialStep = 1;
			}
			break;
		case 3: default:
			SetDragVacuumGoalTutorial(false, false, false);
			dragMove.gameObject.SetActive(false);
			bActive = false;
			break;
		}
	}
}
