/*
 * Loads the app's remote config once per run and serves typed lookups from its app.config section.
 * GetConfigs makes a blocking WWW request. GCCConfigs calls it and chooses between the server
 * copy, the copy cached in PlayerPrefs and a bundled streaming-asset file by comparing app.version
 * strings. It logs analytics events, saves the chosen JSON under "gcc_configs" and parses it into
 * jsonNode. GCCConfigs must run before any getter that reads jsonNode.
 */
using System;
using UnityEngine;
using System.IO;
using AMUtils;
using System.Linq;
using System.Collections.Generic;

public class GCCconfigsHandler : MonoBehaviour {

	/// <summary>
	/// The URL is built once, when the class is initialized, from url_gcc_configs.
	/// </summary>
	private static string url_gcc 							= GCCStaticData.url_gcc_configs+"api/v1/full_config/?";
	
	public static string gcc_configs_load					= string.Empty;
	public static string version_congig_out					= string.Empty;
	public static string postRequestResult					= string.Empty;
	public static string version_congig_save				= string.Empty;
	public static JSONNode jsonNode;
	
	public static string GetConfigs(){
		float timeOut		= Time.realtimeSinceStartup + GCCStaticData.url_timeOut;
		
		string mode 		= GCCStaticData.GetMod();
		string uniqueID 	= GCCStaticData.GetUniqueID();
		int	   app_id 		= GCCStaticData.GetGCCAppID();
		string session_token	= GCCStaticData.GetSessionToken();
		
		// A session token of "error" skips the network call, which sends GCCConfigs to the cached
		// or bundled config.
		if(session_token == "error")
			return "error";
		
		string data = "uid=" + uniqueID + "&mode=" + mode + "&app_id=" + app_id + "&session_token=" + session_token;
		
		WWW _request = new WWW(url_gcc + data);

		// The logged URL leaves out the session token.
		Debug.Log(url_gcc + "uid=" + uniqueID + "&mode=" + mode + "&app_id=" + app_id);
		while (!_request.isDone) {
			if(Time.realtimeSinceStartup > timeOut) {
				_request.Dispose();
				Debug.Log ("timeOut конфигов превышен");
				return "error";
			}
		}
		postRequestResult = _request.text;	        
		if(string.IsNullOrEmpty(_request.error))
		{
			GCCStaticData.error_config = string.Empty;
			return postRequestResult;
		}
		else{
			GCCStaticData.error_config = _request.error;
			GCCStaticData.error_code_config = _request.error;
			return "error";
		}
	}
	public static void GCCConfigs(){
		// one_call lets the body run once per process; a second call, such as after a scene
		// reload, does nothing.
		if(!GCCStaticData.one_call){
			// After an app version change the cached config and app id are dropped, so the server
			// or bundled copy is used instead.
			if(GCCStaticData.UpdateVersionApp ()) {
				PlayerPrefs.DeleteKey("app_id");
				PlayerPrefs.DeleteKey("gcc_configs");
			}

			string key_to_save_config_to_disk = "gcc_configs";

			Dictionary<string, string> event_data = new Dictionary<string, string>();
			gcc_configs_load = GetConfigs();

			if(gcc_configs_load == "error") {
				version_congig_out = "error";
			} else {
				JSONNode json = JSON.Parse(gcc_configs_load);
				version_congig_out = (string)json["app"]["version"];
			}
			
			string config_to_save = "";
			if(PlayerPrefs.HasKey(key_to_save_config_to_disk)){//Загрузка приходит
				JSONNode _json = JSON.Parse(PlayerPrefs.GetString(key_to_save_config_to_disk));
				version_congig_save = (string)_json["app"]["version"];
				
				// Versions are compared as exact strings: a cached 1.2 and a server 1.3 take the
				// server branch, and an unreachable server keeps the cached copy.
				if(version_congig_save == version_congig_out || version_congig_out == "error") {
					event_data.Add("version_config", version_congig_save);
					AnalytiAll.EventManager.LogEvent("init balance", event_data);
					config_to_save = PlayerPrefs.GetString(key_to_save_config_to_disk);
				}else {
					event_data.Add("version_config", version_congig_out);
					AnalytiAll.EventManager.LogEvent("uploaded new config", event_data);
					config_to_save = gcc_configs_load;
					version_congig_save = version_congig_out;
				}
			}else {
				// With no cache and no server answer, the code falls back to gcc_config.json in
				// streaming assets.
				if(version_congig_out == "error") {
					string json = string.Empty;
					
					string filePath = Path.Combine(Application.streamingAssetsPath, "gcc_config.json");
					

					// When streamingAssetsPath is a URL, as inside an Android package, the file
					// has to be read through WWW; the empty loop waits for it with no deadline.
					if (filePath.Contains("://"))
					{
						WWW reader = new WWW(filePath);
						do {	} while (!reader.isDone);
						json = reader.text;
					}
					else{
						using (var reader = File.OpenText(filePath))
						{
							json = reader.ReadToEnd();
						}
					
					}
					
					config_to_save		= json;
					
					JSONNode _json = JSON.Parse(config_to_save);
					version_congig_save = (string)_json["app"]["version"];
					
					event_data.Add("version_config", version_congig_save);
					AnalytiAll.EventManager.LogEvent("init balance", event_data);
				}
				else{
					config_to_save = gcc_configs_load;
					JSONNode json = JSON.Parse(gcc_configs_load);
					version_congig_save = (string)json["app"]["version"];

					event_data.Add("version_config", version_congig_save);
					AnalytiAll.EventManager.LogEvent("init balance", event_data);
				}
			}
			AnalytiAll.EventManager.SetCustomData(event_data);
			// The chosen copy is written back, so the next start finds a cache even when this run
			// used the bundled file.
			PlayerPrefs.SetString(key_to_save_config_to_disk, config_to_save);
			PlayerPrefs.Save();
			jsonNode = JSON.Parse(PlayerPrefs.GetString("gcc_configs"));

			// если по каким-то причинам сработало событие Application.LoadLevel и метод в ct_main.Start сработал повторно, то иподписки на ошибки и лого не произойдет
			Dictionary<string, string> tmpDictError = new Dictionary<string, string>();

			// The error codes left by this run's failed auth or config requests are reported
			// together in one event.
			if(GCCStaticData.error_code_auth != string.Empty){
				tmpDictError.Add("error_auth", GCCStaticData.error_code_auth);
			}
			if(GCCStaticData.error_code_config != string.Empty){
				tmpDictError.Add("error_config", GCCStaticData.error_code_config);
			}
			if(tmpDictError.Any ()){
				AnalytiAll.EventManager.LogEvent("error balance", tmpDictError);
			}

			GCCStaticData.one_call = true;	
		}
	}

	//получить необходимый параметр из конфигов
	public static string GetParamConfigToString(string param){
		// jsonNode stays null until GCCConfigs has run, so the getters that use it need that call
		// first. The cast gives a string's text without quotes, and null for a missing key.
		string result = (string)jsonNode["app"]["config"][param];
		if(result == null){
			result = "error";
			
			Debug.LogError("Ненайдет \"" + param + "\" параметр");
			
			return result;
		}
		
		return result;
	}
	//получить необходимый параметр из конфигов
	public static int GetParamConfigToInt(string param){
		JSONNode jsonParsed = JSON.Parse(PlayerPrefs.GetString("gcc_configs"));
		int 	 result;
		// This getter parses the saved string instead of using jsonNode, so it works without
		// GCCConfigs having set jsonNode as long as "gcc_configs" is in PlayerPrefs; a missing key
		// gives 0.
		if(jsonParsed["app"]["config"][param] != null )
		{
			result = jsonParsed["app"]["config"][param].AsInt;
		}
		else
		{
			Debug.LogError("Не Найден \""+param+"\" параметр");
			result = 0;
		}
		
		return result;
	}
	//получить необходимый параметр из конфигов
	public static float GetParamConfigFloat(string param){
		float result;
		
		// A missing key logs an error and returns 0f; the bool getter below does the same and
		// returns false.
		if(jsonNode["app"]["config"][param] != null )
		{
			result = jsonNode["app"]["config"][param].AsFloat;
		}
		else
		{
			Debug.LogError("Не Найден \""+param+"\" параметр");
			result = 0f;
		}
		
		return result;
	}
	//получить необходимый параметр из конфигов
	public static bool GetParamConfigBool(string param){
		bool result;
		
		if(jsonNode["app"]["config"][param] != null )
		{
			result = jsonNode["app"]["config"][param].AsBool;
		}
		else
		{
			Debug.LogError("Не Найден \""+param+"\" параметр");
			result = false;
		}
		
		return result;
	}
	//получить необходимый параметр из конфигов
	public static object GetParamConfigObject(string param)
    {
        print(jsonNode);
        object result;
		
		if(jsonNode["app"]["config"][param] != null )
		{
			result = jsonNode["app"]["config"][param].AsObject;
		}
		else
		{
			Debug.LogError("Не Найден \""+param+"\" параметр");
			// A missing key gives an empty string, not null.
			result = string.Empty;
		}
		
		return result;
	}
	//получить необходимый параметр из конфигов
	public static JSONArray GetParamConfigJSONArray(string param){
		JSONArray result;
		
		if(jsonNode["app"]["config"][param] != null )
		{
			result = jsonNode["app"]["config"][param].AsArray;
		}
		else
		{
			Debug.LogError("Не Найден \""+param+"\" параметр");
			
			// A missing key gives an empty array, so callers can loop over the result without a
			// null check.
			result = new JSONArray();
		}
		
		return result;
	}
}
