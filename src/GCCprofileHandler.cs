/*
 * Reads and updates the user profile on the profile server with the stored session token, blocking
 * until each request ends.
 */
using UnityEngine;
using System.Net;
using System.IO;

public class GCCprofileHandler : MonoBehaviour {

	public static	string postRequestResult	= string.Empty;
	
	private static 	string url_gcc 				= GCCStaticData.url_gcc_profile + "api/v1/user_profile";  // Server URL

	public static string GetProfile (string fields){
		string session_token	= GCCStaticData.GetSessionToken();
		string query 			= "session_token=" + session_token + "&fields=" + fields;
		
		WWW _request = new WWW(url_gcc + "/?" + query);
		
		do { } while (!_request.isDone);

		postRequestResult = _request.text;	

		// The body is returned whether or not the request failed.
		return _request.text;
	}
	
	public static string UpdateProfile(string data){

		HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url_gcc);
		request.ContentType = "text/json";
		request.Method = "PUT";

		using (var streamWriter = new StreamWriter(request.GetRequestStream()))
		{
			string session_token	= GCCStaticData.GetSessionToken();
			// data is inserted as raw JSON, so it must already be a valid JSON value such as an
			// object.
			string json				= "{\"session_token\": \""+session_token+"\",\"data\": "+ data + " }";
			
			streamWriter.Write(json);
		}

		// GetResponse throws a WebException on an error status, and that exception propagates to
		// the caller.
		HttpWebResponse httpResponse = (HttpWebResponse)request.GetResponse();
		using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
		{
			return streamReader.ReadToEnd();
		}
	}
}
