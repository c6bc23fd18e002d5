/*
 * Plays background music and sound effects from clips loaded by key out of Resources. AddBGMs and
 * AddSEs must run first, because the play, stop and query methods index the dictionaries directly
 * and throw on an unknown key. Each effect key gets its own AudioSource, so different effects can
 * overlap, while all music goes through one source. Three collision effects are rate-limited:
 * Update adds up the elapsed time and CheckWait lets one of them play only after that time passes
 * a random wait.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundManager : MonoSingleton<SoundManager>
{
    Dictionary<string, AudioClip> bgms = new Dictionary<string, AudioClip>();
    Dictionary<string, AudioClip> ses = new Dictionary<string, AudioClip>();
    Dictionary<string, AudioSource> seSources = new Dictionary<string, AudioSource>();
    AudioSource bgmSource;

    /// <summary>
    /// Upper bound, in seconds, for each random wait between repeats of a collision sound.
    /// </summary>
    private const float waitMax = 0.5f;
    float obstacleCharge;
    float plankCharge;
    float pistonCharge;

    float obstacleWait;
    float plankWait;
    float pistonWait;

    void Start()
    {
        obstacleCharge = 0;
        plankCharge = 0;
        pistonCharge = 0;

        obstacleWait = Random.Range(0, waitMax);
        plankWait = Random.Range(0, waitMax);
        pistonWait = Random.Range(0, waitMax);
    }

    void Update()
    {
        var dt = Time.deltaTime;
        obstacleCharge += dt;
        plankCharge += dt;
        pistonCharge += dt;
    }

    public void AddSEs(Dictionary<string, string> dic, float volume)
    {
        foreach (var item in dic)
        {
            ses[item.Key] = Resources.Load<AudioClip>(item.Value);
            // Calling again with an existing key adds another AudioSource and points that key at
            // the newest one.
            seSources[item.Key] = gameObject.AddComponent<AudioSource>();
            seSources[item.Key].volume = volume;
        }
    }

    public void AddBGMs(Dictionary<string, string> dic)
    {
        foreach (var item in dic)
        {
            bgms[item.Key] = Resources.Load<AudioClip>(item.Value);
        }
        // Every call adds a new source and bgmSource keeps only the latest one, so PlayBGM needs
        // this call to have run first.
        bgmSource = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBGM(string name, bool loop = false)
    {
        bgmSource.clip = bgms[name];
        bgmSource.loop = loop;
        bgmSource.Play();
    }

    private bool CheckWait(string name)
    {
        // Example: with obstacleWait at 0.3, a hit 0.1 s after the last sound is dropped, while
        // one at 0.35 s plays, resets the charge to zero and draws a new wait.
        if (name == "CollisionObstacle")
        {
            if (obstacleCharge > obstacleWait)
            {
                obstacleCharge = 0;
                obstacleWait = Random.Range(0, waitMax);
                return true;
            }
            return false;
        }

        if (name == "CollisionPlank")
        {
            if (plankCharge > plankWait)
            {
                plankCharge = 0;
                plankWait = Random.Range(0, waitMax);
                return true;
            }
            return false;
        }

        if (name == "CollisionPiston")
        {
            if (pistonCharge > pistonWait)
            {
                pistonCharge = 0;
                pistonWait = Random.Range(0, waitMax);
                return true;
            }
            return false;
        }

        // Names other than the three collision effects are never throttled.
        return true;
    }

    public void PlaySE(string name, bool loop = false)
    {
        if (!CheckWait(name)) return;

        seSources[name].clip = ses[name];
        seSources[name].loop = loop;
        seSources[name].Play();
    }

    public void StopBGM()
    {
        bgmSource.Stop();
    }

    public void StopSE(string name)
    {
        seSources[name].Stop();
    }

    public bool IsPlayingSE(string name)
    {
        return seSources[name].isPlaying;
    }
}
