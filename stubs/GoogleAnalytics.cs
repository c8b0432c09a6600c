// Stand-in for the Google Analytics service: it sends nothing; it prints each event.
using UnityEngine;

public class GoogleAnalytics
{
    public static readonly GoogleAnalytics Instance = new GoogleAnalytics();

    public void LogEvent(string category, string action)
    {
        Debug.Log("Analytics: " + category + ", " + action);
    }
}
