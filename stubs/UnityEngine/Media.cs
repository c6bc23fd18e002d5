// Stand-in for part of Unity's engine: Camera, renderers, audio and Animator (no drawing, no sound, no animation).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        // The first enabled camera on an active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.LiveObjects())
                {
                    if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
                    foreach (Component c in go.components)
                    {
                        if (c is Camera cam && cam.enabled) return cam;
                    }
                }
                return null;
            }
        }

        // Orthographic: the screen's height spans 2 * orthographicSize world units, centred on the camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 cam = transform.position;
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            return new Vector3(cam.x + (p.x - Screen.width / 2f) * unitsPerPixel,
                               cam.y + (p.y - Screen.height / 2f) * unitsPerPixel,
                               cam.z + p.z);
        }
    }

    public class Renderer : Component
    {
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
    }

    // Play prints the clip's name: that is the speaker. Clips are blank, so a one-shot ends with its frame.
    public class AudioSource : Behaviour
    {
        internal static readonly List<AudioSource> playing = new List<AudioSource>();

        public float volume = 1f;
        public AudioClip clip;
        public bool loop;
        [NonSerialized] internal bool playingNow;

        public bool isPlaying { get { return playingNow; } }

        public void Play()
        {
            if (!clip) return;
            Console.WriteLine("[sound] " + clip.name + (loop ? " (loop)" : ""));
            playingNow = true;
            if (!playing.Contains(this)) playing.Add(this);
        }

        public void Stop() { playingNow = false; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    // Remembers what it was told, for the host to read.
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        [NonSerialized] public List<string> triggers = new List<string>();
        [NonSerialized] public Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonSerialized] public string playedState;
        [NonSerialized] public float playedTime;

        public void SetTrigger(string name) { triggers.Add(name); }

        public void SetFloat(string name, float value) { floats[name] = value; }

        public void PlayInFixedTime(string stateName, int layer, float fixedTime)
        {
            playedState = stateName;
            playedTime = fixedTime;
        }
    }
}
