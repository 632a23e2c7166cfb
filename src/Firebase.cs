/*
 * Sends profile data to a remote JSON store and reads back a list of profiles, both through one
 * coroutine that runs a UnityWebRequest. PutProfileData turns a string into UTF-8 bytes and PUTs
 * them to users/<uid>.json. GetProfilesData GETs users.json with an ordering and size query. The
 * coroutine raises OnStartRequest before sending. It then passes the body text or the error to the
 * caller's OnSuccess or OnFail, and reports true or false through the shared OnResultRequest.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Networking;

public class Firebase : MonoBehaviour
{
    public static Firebase Instance;

    public const string BASE_URL = "https://game-leaderboard.example/";
    public const string BASE_BD = "users";

    /// <summary>
    /// Joined with LENGHTLIST after users.json, this asks for entries ordered by levelRating,
    /// limited to the last 200.
    /// </summary>
    public const string PARAMS = "?orderBy=\"levelRating\"&limitToLast=";
    public const string LENGHTLIST = "200";

    public Action OnStartRequest;
    public Action<bool> OnResultRequest;

    [ContextMenu("TestPost")]
    private void TestPost()
    {
    }

    private void Awake()
    {
        // Only the first instance to wake is stored; later instances are not reachable through
        // Instance.
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void PutProfileData(string uid, string data, Action<string> OnSuccess, Action<string> OnFail)
    {
        // Empty input fails at once with "IsNullOrEmpty" and sends no request, so neither
        // OnStartRequest nor OnResultRequest is raised.
        if (string.IsNullOrEmpty(uid) || string.IsNullOrEmpty(data))
        {
            if (OnFail != null)
                OnFail("IsNullOrEmpty");
            return;
        }

        byte[] b;

        b = System.Text.Encoding.GetEncoding("utf-8").GetBytes(data);

        // For uid "abc" the request goes to BASE_URL + "users/abc.json".
        string _url = BASE_URL + BASE_BD + "/" + uid + ".json";

        StartCoroutine(RequestCoroutine(_url, b, null, OnSuccess, OnFail));

    }

    public void GetProfilesData(Action<string> OnSuccess, Action<string> OnFail)
    {

        string _url = BASE_URL + BASE_BD + ".json" + PARAMS + LENGHTLIST;

        StartCoroutine(RequestCoroutine(_url, null, null, OnSuccess, OnFail));

    }


    protected IEnumerator RequestCoroutine(string url, byte[] postData, Dictionary<string, string> headers, Action<string> OnSuccess, Action<string> OnFail)
    {
        UnityWebRequest www;

        // A non-null body selects a PUT with a raw upload and a buffered download, and headers
        // apply only on this branch; a null body selects a plain GET.
        if (postData != null)
        {
            www = new UnityWebRequest(url, "PUT");
            www.uploadHandler = new UploadHandlerRaw(postData);
            www.downloadHandler = new DownloadHandlerBuffer();
            if (headers != null)
            {
                foreach (string key in headers.Keys)
                {
                    www.SetRequestHeader(key, headers[key]);
                }
            }
        }
        else
        {
            www = UnityWebRequest.Get(url);
        }

        // The request is disposed only after the callbacks below have run.
        using (www)
        {
            if (OnStartRequest != null)
                OnStartRequest();

            yield return www.Send();

            // Any non-empty error string counts as failure, even when the response carries a body.
            if (!string.IsNullOrEmpty(www.error))
            {
                if (www.error.Contains("crossdomain.xml") || www.error.Contains("Couldn't resolve"))
                {
                    Debug.Log("No internet connection or crossdomain.xml policy problem");
                }
                // Errors while parsing the body are swallowed, so OnFail and OnResultRequest still
                // run.
                try
                {
                    if (!string.IsNullOrEmpty(www.downloadHandler.text))
                    {
                        JSONObject j = JSONObject.Create(www.downloadHandler.text, -2, false, false);
                        if (j != null && j.HasField("error"))
                        {
                            Debug.Log(j.GetField("error").str);
                        }
                    }
                }
                catch
                {
                }
                // OnFail receives the transport error string; the body's "error" field is only
                // logged.
                if (OnFail != null)
                    OnFail(www.error);
                if (OnResultRequest != null)
                    OnResultRequest(false);
            }
            else
            {
                if (OnSuccess != null)
                    OnSuccess(www.downloadHandler.text);

                if (OnResultRequest != null)
                    OnResultRequest(true);
            }
        }

    }

    /// <summary>
    /// Trims, then needs a length that divides by 4 and only base64 characters with at most two
    /// trailing '=' signs: "abcd" passes, "abc" fails, and "" passes.
    /// </summary>
    public static bool IsBase64String(string s)
    {
        s = s.Trim();
        return (s.Length % 4 == 0) && Regex.IsMatch(s, @"^[a-zA-Z0-9\+/]*={0,2}$", RegexOptions.None);
    }
}
