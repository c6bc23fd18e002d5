/*
 * MoveTo extension: attaches an SA_ValuesTween to the GameObject and runs it linearly from the
 * current position to the target.
 */
using UnityEngine;


public static class  
SA_TweenExtensions {

	public static void MoveTo(this GameObject go, Vector3 position, float time) {
		SA_ValuesTween moveTween = go.AddComponent<SA_ValuesTween>();
		moveTween.DestoryGameObjectOnComplete = false;
		moveTween.VectorTo(go.transform.position, position, time, SA_EaseType.linear);
	}

}
