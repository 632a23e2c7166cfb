// Part of the engine stand-in: sends the host names the game fixes (such as the leaderboard's) to
// servers on this machine, for UnityWebRequest and WWW. No request leaves the machine.
using System;
using System.Collections.Generic;
using System.Net;

namespace UnityEngine {
	public static class HostMap {
		// The map, from GAME_HOSTS ("host=127.0.0.1:port,..."); a host it names is reached over plain HTTP.
		public static readonly Dictionary<string, string> hosts = Parse(Environment.GetEnvironmentVariable("GAME_HOSTS") ??
			"game-leaderboard.example=127.0.0.1:8412");

		static Dictionary<string, string> Parse(string setting) {
			Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string pair in setting.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)) {
				string[] parts = pair.Split('=', 2, StringSplitOptions.TrimEntries);
				if (parts.Length == 2) map[parts[0]] = parts[1];
			}
			return map;
		}

		// The address to ask instead of the URL: the mapped host on this machine, a loopback URL as it is,
		// and null for any other host, which is unreachable.
		public static Uri Map(string url) {
			Uri uri = new Uri(url);
			if (hosts.TryGetValue(uri.Host, out string address))
				return new Uri("http://" + address + uri.PathAndQuery);
			if (uri.IsLoopback || (IPAddress.TryParse(uri.Host, out IPAddress ip) && IPAddress.IsLoopback(ip)))
				return uri;
			return null;
		}
	}
}
