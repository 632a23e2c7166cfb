// Plain stand-in for the publisher's analytics SDK (AnalytiAll): each event is written to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AnalytiAll {
	public static class EventManager {
		public static void LogEvent(string eventName, Dictionary<string, string> parameters) {
			Debug.Log("analytics: " + eventName + " " + string.Join(", ", parameters.Select(p => p.Key + "=" + p.Value)));
		}

		public static void SetCustomData(Dictionary<string, string> data) {
			Debug.Log("analytics data: " + string.Join(", ", data.Select(p => p.Key + "=" + p.Value)));
		}
	}
}
