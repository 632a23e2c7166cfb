// Host map of the engine stand-in, for WWW and UnityWebRequest: a host name that the game's code fixes (such
// as the leaderboard's or the reachability check's) is sent to a server on this machine (the setting
// GAME_HOSTS, "name=127.0.0.1:port,..."). No request leaves the machine: any other host but this machine's
// is unreachable.
using System;
using System.Net.Http;

namespace UnityEngine {
	static class HostMap {
		public static Uri Resolve(Uri uri) {
			if (EngineHost.hosts.TryGetValue(uri.Host, out string target)) {
				Uri to = new Uri(target.Contains("://") ? target : "http://" + target);
				return new UriBuilder(uri) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri;
			}
			if (uri.IsLoopback) return uri;
			throw new HttpRequestException("Couldn't resolve host name " + uri.Host + " (unreachable from here)");
		}
	}
}
