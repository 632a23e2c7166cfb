// Plain stand-in for the publisher's backend client data (GCCStaticData): the sign-in service's base URLs,
// from the GAME_GCC_URL setting (this machine by default), the device's id, the session token and app id
// kept in PlayerPrefs, and what the GCC handlers leave for each other.
using System;
using UnityEngine;

public static class GCCStaticData {
	static readonly string url_gcc = Environment.GetEnvironmentVariable("GAME_GCC_URL") ?? "http://127.0.0.1:8090/";

	public static string url_gcc_auth = url_gcc;
	public static string url_gcc_configs = url_gcc;
	public static string url_gcc_inapp = url_gcc;
	public static string url_gcc_profile = url_gcc;
	public static float url_timeOut = 10f;

	public static string error_auth = string.Empty;
	public static string error_code_auth = string.Empty;
	public static string error_config = string.Empty;
	public static string error_code_config = string.Empty;
	public static bool one_call;

	public static string GetMod() {
		return Application.isEditor ? "debug" : "release";
	}

	public static string GetUniqueID() {
		return SystemInfo.deviceUniqueIdentifier;
	}

	// "error" when no session token is saved.
	public static string GetSessionToken() {
		return PlayerPrefs.GetString("session_token", "error");
	}

	public static int GetGCCAppID() {
		return PlayerPrefs.GetInt("app_id", AMConfigsParser.AMProjectInfoInside.app_id);
	}

	public static void SaveToken(string token) {
		PlayerPrefs.SetString("session_token", token);
		PlayerPrefs.Save();
	}

	// Whether the app's version differs from the one stored at the last call; stores the current one.
	public static bool UpdateVersionApp() {
		bool updated = PlayerPrefs.GetString("app_version") != Application.version;
		PlayerPrefs.SetString("app_version", Application.version);
		return updated;
	}
}
