// Stand-in for the Flurry analytics plug-in (not its code): no event leaves the machine; each call
// prints itself.
using System;

public class FlurryAgent
{
    public static readonly FlurryAgent Instance = new FlurryAgent();

    public void onStartSession(string apiKey) { Console.WriteLine("flurry: onStartSession " + apiKey); }
    public void logEvent(string eventName) { Console.WriteLine("flurry: logEvent " + eventName); }
    public void onEndSession() { Console.WriteLine("flurry: onEndSession"); }
}
