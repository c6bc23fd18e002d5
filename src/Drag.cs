/*
 * Counts the ship's movement while the first touch is dragging, and reports the drag tutorial
 * finished once the total passes 20.
 */
using UnityEngine;

public class Drag : MonoBehaviour
{
	[SerializeField]UFO.Ship ship;
	float sumDragLength;

	public bool IsEndDrag() { return (sumDragLength > 20.0f); }
    void Start()
    {
		sumDragLength = 0.0f;
    }

	void OnEnable() {
		GameManager.SetGAStageLogEvent("Drag Tutorial");
	}

    void Update()
    {
		if(Input.touchCount == 0) { return; }

		if(Input.GetTouch(0).phase == TouchPhase.Moved) {
			sumDragLength += ship.GetDeltaMagnitude();
		}
    }
}
