using UnityEngine;
using AMUtils;

/// <summary>
/// Held by the game's first scene. Signs in anonymously when no session token is stored, then loads the
/// remote config.
/// </summary>
public class ct_main : MonoBehaviour
{
	void Start()
	{
		// "error" from GetSessionToken means there is no token; an "error" answer saves nothing.
		if(GCCStaticData.GetSessionToken() == "error")
		{
			string answer = GCCauthHandler.PostRequest();
			if(answer != "error")
				GCCStaticData.SaveToken((string)JSON.Parse(answer)["session_token"]);
		}
		GCCconfigsHandler.GCCConfigs();
	}
}
