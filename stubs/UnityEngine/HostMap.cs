// Host map of the engine stand-in: a host name that the game's code fixes is sent to an address on this
// machine (the setting GAME_HOSTS, "name=http://127.0.0.1:port,..."). No request leaves the machine: an
// unmapped host other than this machine's is unreachable.
using System;
using System.Net.Http;

namespace UnityEngine {
	static class HostMap {
		public static Uri Resolve(Uri uri) {
			if (EngineHost.hosts.TryGetValue(uri.Host, out string target)) {
				Uri to = new Uri(target);
				return new UriBuilder(uri) { Scheme = to.Scheme, Host = to.Host, Port = to.Port }.Uri;
			}
			if (uri.IsLoopback) return uri;
			throw new HttpRequestException("host not reachable: " + uri.Host);
		}
	}
}
