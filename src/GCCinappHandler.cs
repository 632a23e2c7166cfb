/*
 * Sends purchase receipts to the in-app server and asks it for purchase state and the product
 * list. Each call uses a blocking WWW request that waits on isDone with no deadline. Success
 * returns the raw body; failure logs the body and returns "error".
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AMUtils;

public class GCCinappHandler : MonoBehaviour {

	public static string postRequestResult = string.Empty;
	/// <summary>
	/// Both values are read once, when the class is first used, so a session token saved later is
	/// not sent by these calls.
	/// </summary>
	public static int 	 app_id 			= GCCStaticData.GetGCCAppID();
	public static string session_token		= GCCStaticData.GetSessionToken();

	//отправить купленый inapp на сервер для проверки покупки
	public static string PostBuyInApp(string receipt){
		
	

		string URL 		= GCCStaticData.url_gcc_inapp + "api/v1/inapp/buy/"; // Server URL
		
		// The receipt is placed into the JSON without escaping.
		string dataJSON 	= "{\"receipt\": \"" + receipt + "\", \"app_id\": " + app_id + ", \"session_token\": \"" + session_token + "\"}";
		
		Dictionary<string,string> _header = new Dictionary<string,string>();
		_header.Add ("Content Type", "application/json");
		byte[] _postData = System.Text.Encoding.ASCII.GetBytes(dataJSON.ToCharArray());
		
		WWW _request=new WWW(URL,_postData,_header);
		
		do { } while(!_request.isDone);
		postRequestResult = _request.text;	        
		if(string.IsNullOrEmpty(_request.error))
		{
			return postRequestResult;
		}
		else{
			Debug.Log (_request.text);
			return "error";
		}
	}

	//получения проверки покупки с сервера
	public static string GetBuyInApp(string inapp){
		//check in app to buy 
		// param - 1. inapp - string  
		//         2. app_id - uint 
		//         3. session_token - string

		string URL 		= GCCStaticData.url_gcc_inapp + "api/v1/inapp/buy/?"; // Server URL

		// inapp and session_token go into the query string without escaping.
		string data = "inapp=" + inapp + "&app_id=" + app_id + "&session_token=" + session_token;

		WWW _request = new WWW(URL + data);

		do { } while(!_request.isDone);
		postRequestResult = _request.text;	        
		if(string.IsNullOrEmpty(_request.error))
		{
			return postRequestResult;
		}
		else{
			Debug.Log (_request.text);
			return "error";
		}
	}
	
	//получения списка покупок
	public static string GetInApp(){
		//get list inapp purchases
		// param - 1. app_id - uint
		
		string URL 		= GCCStaticData.url_gcc_inapp + "api/v1/inapp?"; // Server URL
		
		// The query starts with '&', which gives a URL of the form inapp?&app_id=N.
		string data = "&app_id=" + app_id;
		
		WWW _request = new WWW(URL + data);
		
		do { } while(!_request.isDone);
		postRequestResult = _request.text;	        
		if(string.IsNullOrEmpty(_request.error))
		{
			return postRequestResult;
		}
		else{
			Debug.Log (_request.text);
			return "error";
		}
	}

}
