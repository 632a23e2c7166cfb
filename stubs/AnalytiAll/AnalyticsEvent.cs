// Plain stand-in for the publisher SDK's AnalyticsEvent helper: one event with one parameter, handed to
// AnalytiAll.EventManager.
using System.Collections.Generic;

public static class AnalyticsEvent {
	public static void Send(string eventName, string parameter, string value) {
		AnalytiAll.EventManager.LogEvent(eventName, new Dictionary<string, string> { { parameter, value } });
	}
}
