// Stand-in for the Google Analytics v4 Unity SDK: each hit is printed instead of sent.
using UnityEngine;

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public static GoogleAnalyticsV4 instance;

    void Awake()
    {
        instance = this;
    }

    public void LogScreen(string title)
    {
        Debug.Log("[GA] screen " + title);
    }

    public void LogEvent(EventHitBuilder builder)
    {
        Debug.Log("[GA] event " + builder.category + " / " + builder.action + " / " + builder.label);
    }
}

public class EventHitBuilder
{
    public string category = "", action = "", label = "";

    public EventHitBuilder SetEventCategory(string value) { category = value; return this; }
    public EventHitBuilder SetEventAction(string value) { action = value; return this; }
    public EventHitBuilder SetEventLabel(string value) { label = value; return this; }
}
