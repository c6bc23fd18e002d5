// Stand-in for the Stan's Assets values tween: moves its object's position over time.
using UnityEngine;

public enum SA_EaseType { linear }

public class SA_ValuesTween : MonoBehaviour
{
    public bool DestoryGameObjectOnComplete = true;

    Vector3 from, to;
    float time, duration;
    bool running;

    public void VectorTo(Vector3 from, Vector3 to, float time, SA_EaseType easeType)
    {
        this.from = from;
        this.to = to;
        duration = time;
        this.time = 0.0f;
        running = true;
    }

    void Update()
    {
        if (!running) { return; }
        this.time += Time.deltaTime;
        transform.position = Vector3.Lerp(from, to, this.time / duration);
        if (this.time >= duration)
        {
            running = false;
            if (DestoryGameObjectOnComplete) { Destroy(gameObject); }
            else { Destroy(this); }
        }
    }
}
