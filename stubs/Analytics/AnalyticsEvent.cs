// Stand-in for the maker's analytics wrapper (not available): each call becomes one Google
// Analytics event (logged only).
using System;

public static class AnalyticsEvent
{
	/// <summary>Runs the logging action only when the caller uses analytics.</summary>
	public static void CheckLogEvent(bool isUseAnalytics, Action log)
	{
		if (isUseAnalytics && log != null) log();
	}
	public static void LogItemClickEvent(string item) { Log("Item Click", item, ""); }
	public static void LogItemSuccessEvent(string item) { Log("Item Success", item, ""); }
	public static void LogItemShowMenuEvent(string item) { Log("Item Show Menu", item, ""); }
	public static void LogUnlockGameModeShowMenu(string mode) { Log("Unlock Game Mode Show Menu", mode, ""); }
	public static void LogUnlockGameModeClick(string mode, string method) { Log("Unlock Game Mode Click", mode, method); }
	public static void LogUnlockGameModeSuccess(string mode, string method) { Log("Unlock Game Mode Success", mode, method); }

	static void Log(string category, string action, string label) { GoogleAnalyticsV4.instance.LogEvent(category, action, label, 0); }
}
