/*
 * Runs a sound-test panel. The up and down buttons shift every AudioSource on the SoundManager and
 * update a displayed volume figure. The slot buttons each cycle through alternative clips,
 * register the chosen clip under a fixed effect name, reset every source to the tracked volume,
 * and play it. The per-slot counters start at 1 and advance once per click, so each click picks
 * the next clip in that slot's cycle.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class BGMSEManager : MonoBehaviour
{
	/// <summary>
	/// Each counter starts at 1 in Start, and its remainder picks the clip variant on the next
	/// click.
	/// </summary>
	int sysCount, col1Count, col2Count, col3Count;
	static float volume;

	// Use this for initialization
	void Start () {
		sysCount = 1;
		col1Count = 1;
		col2Count = 1;
		col3Count = 1;
		// GetVolume reads the first AudioSource's volume, or 1.0 when the SoundManager has none,
		// so the tracked figure starts from the current sound level.
		volume = GetVolume();
	}

	void InitializeVolume(float v) {
		AudioSource[] ass = MonoSingleton<SoundManager>.instance.GetComponents<AudioSource>();
		foreach(AudioSource se in ass) {
			se.volume = v;
		}
	}
	
	// Update is called once per frame
	void Update () {
	}

	float GetVolume() {
		AudioSource[] ass = MonoSingleton<SoundManager>.instance.GetComponents<AudioSource>();
		foreach(AudioSource se in ass) {
			return se.volume;
		}
		return 1.0f;
	}

	public void OnClickSE() {

	}

	public void OnClickSEDown() {
		ChangeSEVolume(-0.05f);
		// The displayed figure moves in 0.1 steps and is kept within 0 to 1, while the sources
		// themselves are shifted by 0.05.
		volume -= 0.1f;
		if(volume < 0.0f) { volume = 0.0f; }
		SetVolumeText();
	}

	public void OnClickSEUp() {
		ChangeSEVolume(0.05f);
		volume += 0.1f;
		if(volume > 1.0f) { volume = 1.0f; }
		SetVolumeText();
	}

	void SetVolumeText() {
		GetComponentInParent<SEVolume>().SetVolumeText(volume);
	}

	void ChangeSEVolume(float v) {
		AudioSource[] ass = MonoSingleton<SoundManager>.instance.GetComponents<AudioSource>();
		foreach(AudioSource se in ass) {
			se.volume += v;
		}
	}

	void UniformVolume() {
		AudioSource[] ass = MonoSingleton<SoundManager>.instance.GetComponents<AudioSource>();
		foreach(AudioSource se in ass) {
			se.volume = volume;
		}
	}

	public void OnClickBGM() {
		GameObject bgm = GameObject.Find("BGM");
		bgm.GetComponent<BGM>().ChangeBGM();
	}

	public void OnClickSys() {
		string path = "Sounds/SE/ID3_B";
		// The clip cycles with period 3: count 1 gives _2, count 2 gives _3, count 3 gives the
		// base path, then it repeats.
		if(sysCount % 3 == 1) {
			path = "Sounds/SE/ID3_B_2";
		}
		else if(sysCount % 3 == 2) {
			path = "Sounds/SE/ID3_B_3";
		}
		MonoSingleton<SoundManager>.instance.AddSEs( new Dictionary<string, string> {{"Button", path}}, 0.85f);
		// Runs after AddSEs so that every source, including one just registered, is reset to the
		// tracked volume instead of keeping the 0.85 passed here.
		UniformVolume();
		sysCount ++;

		MonoSingleton<SoundManager>.instance.PlaySE("Button", false);
	}
	public void OnClickCol1() {
		string path = "Sounds/SE/ID6_A_sk580";
		// Alternates between two clips: odd counts pick the B clip and even counts pick the A
		// clip.
		if(col1Count % 2 == 1) {
			path = "Sounds/SE/ID6_B_sk580";
		}
		MonoSingleton<SoundManager>.instance.AddSEs( new Dictionary<string, string> {{"CollisionObstacle", path}}, 0.85f);
		UniformVolume();
		col1Count ++;

		MonoSingleton<SoundManager>.instance.PlaySE("CollisionObstacle", false);
	}
	public void OnClickCol2() {
		string path = "Sounds/SE/ID7_A_sk280";
		// Same three-step cycle as the system button: 1 gives B, 2 gives C, 0 gives A.
		if(col2Count % 3 == 1) {
			path = "Sounds/SE/ID7_B_sk280";
		}
		else if(col2Count % 3 == 2) {
			path = "Sounds/SE/ID7_C_sk280";
		}
		MonoSingleton<SoundManager>.instance.AddSEs( new Dictionary<string, string> {{"CollisionPlank", path}}, 0.85f);
		UniformVolume();
		col2Count ++;

		MonoSingleton<SoundManager>.instance.PlaySE("CollisionPlank", false);
	}
	public void OnClickCol3() {
		string path = "Sounds/SE/ID8_A_sk380";
		// Alternates like the first collision slot: odd counts pick B and even counts pick A.
		if(col3Count % 2 == 1) {
			path = "Sounds/SE/ID8_B_sk380";
		}
		MonoSingleton<SoundManager>.instance.AddSEs( new Dictionary<string, string> {{"CollisionPiston", path}}, 0.85f);
		UniformVolume();
		col3Count ++;

		MonoSingleton<SoundManager>.instance.PlaySE("CollisionPiston", false);
	}

	public void OnClickMag() {
	}
}
