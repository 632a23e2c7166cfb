/*
 * Signs the device in to the auth server, either anonymously or through a social account, and
 * signs out or unlinks a social account. Each call blocks until its request ends. The two POST
 * calls build JSON by joining strings from the device id, app id and mode, send it through WWW,
 * and spin on isDone against a deadline. The two DELETE calls put the same values and the stored
 * session token in a query string for HttpWebRequest. Results come back as the raw response text
 * or the string "error".
 */
using System;
using UnityEngine;
using System.Net;
using System.IO;
using AMUtils;
using System.Collections.Generic;

public class GCCauthHandler : MonoBehaviour {

	/// <summary>
	/// Holds the body of the last completed WWW request from either sign-in call, error bodies
	/// included; a timeout leaves it unchanged.
	/// </summary>
	public static string postRequestResult	= string.Empty;
	/// <summary>
	/// These three values are read once by the static initializer before the class is first used,
	/// so later changes in GCCStaticData do not reach these requests.
	/// </summary>
	private static string mod 				= GCCStaticData.GetMod();
	private static string UID 				= GCCStaticData.GetUniqueID();
	private static int app_id				= AMConfigsParser.AMProjectInfoInside.app_id;

	//авторизация
	public static string PostRequest(){
		// The deadline is in unscaled seconds since startup: a call started at 10 with url_timeOut
		// 5 gives up once the clock passes 15.
		float timeOut= Time.realtimeSinceStartup + GCCStaticData.url_timeOut;

		string URL 			= GCCStaticData.url_gcc_auth + "api/v1/sign_in_anonymous"; // Server URL
		string dataJSON 	= "{\"uid\": \"" + UID + "\", \"app_id\": " + app_id + ", \"mode\": \"" + mod + "\"}";
		Dictionary<string,string> _header = new Dictionary<string,string>();
		_header.Add ("Content-Type", "application/json");
		byte[] _postData = System.Text.Encoding.ASCII.GetBytes(dataJSON.ToCharArray());
		
		WWW _request=new WWW(URL,_postData,_header);
		
		// The loop spins on the calling thread, so the frame stalls until the request finishes or
		// the deadline passes; on timeout the request is disposed and no error field is set.
		while (!_request.isDone) {
			if(Time.realtimeSinceStartup > timeOut) {
				Debug.Log ("timeOut авторизации превышен");
				_request.Dispose();
				return "error";
			}
		}
		postRequestResult = _request.text;	        
		// On success the auth error is cleared, so the config step reports nothing for it; on
		// failure the WWW error text is kept in both error fields.
		if(string.IsNullOrEmpty(_request.error))
		{
			GCCStaticData.error_auth = string.Empty;
			return postRequestResult;
		}
		else{
			GCCStaticData.error_auth = _request.error;
			GCCStaticData.error_code_auth = _request.error;
			return "error";
		}
	}
	
	//регистрация через соц сеть
	public static string AuthSocial(string auth_type, string social_id, string social_token){
		float timeOut= Time.realtimeSinceStartup + GCCStaticData.url_timeOut;
		string URL 		= GCCStaticData.url_gcc_auth + "api/v1/sign_in_social"; // Server URL
		
		// Unlike the anonymous call, this body quotes app_id, so it is sent as a JSON string.
		string dataJSON 	= "{\"uid\": \"" + UID + "\", \"app_id\": \"" + app_id + "\", \"mode\": \"" + mod + "\", \"auth_type\": \"" + auth_type + "\", \"social_id\": \"" + social_id + "\", \"social_token\": \"" + social_token + "\"}";
		
		Dictionary<string,string> _header = new Dictionary<string,string>();
		_header.Add ("Content-Type", "application/json");
		byte[] _postData = System.Text.Encoding.ASCII.GetBytes(dataJSON.ToCharArray());
		
		WWW _request=new WWW(URL,_postData,_header);
		
		// Waits until the request finishes or the deadline passes, as the anonymous sign-in does.
		while (!_request.isDone) {
			if(Time.realtimeSinceStartup > timeOut) {
				_request.Dispose();
				return "error";
			}
		}
		postRequestResult = _request.text;	        
		// On success the session_token field of the response is saved through SaveToken; in every
		// case the raw body is returned, so callers must parse it to tell success from failure.
		if(string.IsNullOrEmpty(_request.error))
		{
			JSONNode json 		= JSON.Parse(_request.text);
			string 	 session_token	= (string)json["session_token"];
			
			GCCStaticData.SaveToken(session_token);
		}else if(string.IsNullOrEmpty(_request.error) == false) {
			Debug.LogError(_request.text);
		}
		return _request.text;
	}
	
	//выход из системы
	public static string AuthSignOut(){
		string result;
		
		// Every value goes into the query string without escaping.
		string data = "uid=" + UID + "&app_id=" + app_id + "&mode=" + mod+ "&session_token=" + GCCStaticData.GetSessionToken();
		string URL = GCCStaticData.url_gcc_auth + "api/v1/sign_out/?" + data;
		
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
		request.ContentType = "text/json";
		request.Method = "DELETE";
		
		try{
			HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
			using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
			{
				result = streamReader.ReadToEnd();
				// The saved token is removed only after a successful response; an error response
				// leaves it in place.
				PlayerPrefs.DeleteKey ("session_token");
			}
		}
		catch(WebException web){
			// An HTTP error status is caught here, and the server's error body is returned as the
			// result instead of an exception; with no response at all the result is "error".
			if(web.Response == null)
				return "error";
			using (StreamReader streamReader = new StreamReader(web.Response.GetResponseStream()))
				result  = streamReader.ReadToEnd();
		}
		return result;
	}
	
	//отвязка аккаунта соц сети
	public static string AuthUnlinkAccount(string auth_type){
		string result;
		
		// The request has the same shape as sign-out with auth_type added, and a successful unlink
		// also drops the saved session token.
		string data = "uid=" + UID + "&app_id=" + app_id + "&mode=" + mod+ "&auth_type=" + auth_type + "&session_token=" + GCCStaticData.GetSessionToken();
		string URL = GCCStaticData.url_gcc_auth + "api/v1/social_account/?" + data;
		
		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(URL);
		request.ContentType = "text/json";
		request.Method = "DELETE";
		
		
		try{
			HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
			using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
			{
				result = streamReader.ReadToEnd();
				PlayerPrefs.DeleteKey ("session_token");
			}
		}
		catch(WebException web){
			if(web.Response == null)
				return "error";
			using (StreamReader streamReader = new StreamReader(web.Response.GetResponseStream()))
				result  = streamReader.ReadToEnd();
		}
		return result;
	}
}
