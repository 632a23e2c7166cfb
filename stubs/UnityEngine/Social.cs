// A plain stand-in for Unity's Social API on Game Center (a sign-in service): no user is signed in,
// no Game Center screen opens, and every report answers false to its callback.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Social {
		public static readonly ILocalUser localUser = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback) {
			callback(false);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			callback(false);
		}

		public static void ShowLeaderboardUI() {
		}

		public static void ShowAchievementsUI() {
		}

		class LocalUser : ILocalUser {
			public bool authenticated {
				get { return false; }
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
	}
}
