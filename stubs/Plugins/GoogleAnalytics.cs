// Stand-in for the Google Analytics plug-in (GoogleAnalytics): each tracked event is printed instead of sent.
using System;

public class GoogleAnalytics
{
    public static void Init(string trackerCode, string page)
    {
    }

    public static void StopTrack()
    {
    }

    public static void TrackEvent(string category, string action, string label, int value)
    {
        Console.WriteLine("Analytics: " + category + " / " + action + " / " + label + " / " + value);
    }
}
