// Stand-in for the Google Analytics plug-in: nothing is sent; it prints each screen that is
// logged. Its one instance lasts across scene loads.
using UnityEngine;

public class GoogleAnalytics : Object
{
    public static GoogleAnalytics instance = new GoogleAnalytics();

    public void LogScreen(string title)
    {
        Engine.Print("analytics: screen \"" + title + "\"");
    }
}
