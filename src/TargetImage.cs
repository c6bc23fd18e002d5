using UnityEngine;

public class TargetImage : MonoBehaviour
{
	/// <summary>
	/// Time and bRotate are static, so Rotate() starts every TargetImage at once from one shared
	/// clock, which the first TargetImage to update in a frame advances.
	/// </summary>
	static float time;
	static int frame;

	[SerializeField]float waitTime, rotateTime, timeMax;
	static bool bRotate;
	bool bSound;

    void Start()
    {
		bRotate = false;
		bSound = true;
    }

    void Update()
    {
		if(!bRotate) { return; }

		if(frame != Time.frameCount) { frame = Time.frameCount; time += Time.deltaTime; }
		if(time < waitTime) {
			// Keeps the sound re-armed through the wait so it plays once when the spin begins.
			bSound = true;
			return;
		}
		if(bSound) {
			MonoSingleton<SoundManager>.instance.PlaySE("ClearRotate", false);
			bSound = false;
		}

		// Angle rises from 0 to 360 over rotateTime after waitTime and is clamped, holding still
		// until timeMax ends the spin.
		float angle = 360.0f * (time - waitTime) / rotateTime;
		if(angle > 360.0f) { angle = 360.0f; }
		transform.rotation = Quaternion.Euler(0.0f, 0.0f, angle);

		if(time > timeMax) { bRotate = false; }
    }

	public static void Rotate() {
		time = 0.0f;
		bRotate = true;
	}
}
