// Stand-in for the Google Analytics plugin (not available): events and screens are only logged,
// nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4
{
	static GoogleAnalyticsV4 current;
	static GoogleAnalyticsV4() { Host.Resetting += () => current = null; }

	public static GoogleAnalyticsV4 instance { get { return current ?? (current = new GoogleAnalyticsV4()); } }
	public static GoogleAnalyticsV4 getInstance() { return instance; }

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("Analytics event: " + eventCategory + " | " + eventAction + " | " + eventLabel + " | " + value);
	}
	public void LogScreen(string title) { Debug.Log("Analytics screen: " + title); }
}
