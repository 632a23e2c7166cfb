/*
 * Keeps the local player's record on the server and loads the shared list of profiles for the
 * leaderboard. The local record is rebuilt from AppInfo counters and uploaded, keyed by the
 * device's unique identifier, on Start and on each leaderboard button event. GetDataFromServer
 * downloads every profile into m_ListProfiles, adds the local player if the download has no record
 * for this device, and sorts by levelRating, highest first, before calling the caller's success
 * callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerPlayerData : MonoBehaviour
{
    /// <summary>
    /// Rebuilt on each download; LeaderBoardController reads it in sorted order.
    /// </summary>
    public List<PlayerData> m_ListProfiles;

    private void Start()
    {
        SendDataToServer();
    }

    private void OnEnable()
    {
        GameEventManager.leaderBoardButClick += SendDataToServer;
    }

    private void OnDisable()
    {
        GameEventManager.leaderBoardButClick -= SendDataToServer;
    }

    private PlayerData MakePlayerData()
    {
        // Online and offline results are added together. winPercent is truncated: 2 wins and 1
        // loss give 66. With no games played it stays 0 instead of dividing by zero.
        int winCount = AppInfo.GetWinsOnline() + AppInfo.GetWinsOffline();
        int loseCount = AppInfo.GetLosesOnline() + AppInfo.GetLosesOffline();
        int total = loseCount + winCount;
        int winPercent = 0;

        if (total != 0)
        {
            winPercent = (int)((float)winCount / total * 100f);
        }

        PlayerData player = new PlayerData();
        player._uid = GetUIDPlayer();
        Debug.Log(AppInfo.GetPlayerName());

        player.namePlayer = AppInfo.GetPlayerName();
        player.idIcon = AppInfo.GetAvatarID();
        // The rating is the total number of wins, so the sort ranks players by wins.
        player.levelRating = winCount;
        player.winCount = winCount;
        player.loseCount = loseCount;
        player.winPercent = winPercent;

        return player;
    }

    [ContextMenu("Send Data")]
    public void SendDataToServer()
    {
        Debug.Log("send");
        string json = MakePlayerData().SaveToJson();

        Firebase.Instance.PutProfileData(GetUIDPlayer(), json, null, null);
    }

    /// <summary>
    /// The device identifier is the player's id both for uploads and for finding the player in the
    /// downloaded list.
    /// </summary>
    public string GetUIDPlayer()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// The success callback runs after parsing. The failure callback ignores the value the request
    /// passes to it.
    /// </summary>
    public void GetDataFromServer(Action OnSuccess, Action OnFail)
    {
        Firebase.Instance.GetProfilesData((val) =>
        {
            ParseData(val);
            if (OnSuccess != null) OnSuccess();
        },
        (val) =>
        {
            if (OnFail != null) OnFail();
        });
    }

    /// <summary>
    /// The list is replaced before parsing. If parsing throws, the error is logged, the list is
    /// left empty or partial, and GetDataFromServer still calls OnSuccess afterwards.
    /// </summary>
    private void ParseData(string data)
    {
        m_ListProfiles = new List<PlayerData>();

        try
        {
            JSONObject values = new JSONObject(data, -2, false, false);

            foreach (JSONObject profileJson in values.list)
            {
                PlayerData profile = new PlayerData();
                profile.LoadFromJson(profileJson.ToString());
                m_ListProfiles.Add(profile);
            }

            // Ensures the local player always has a row, even when the download held no record for
            // this device.
            if (!ContainsPlayerUID())
            {
                PlayerData player = MakePlayerData();
                m_ListProfiles.Add(player);
            }
            SortProfiles();
        }
        catch (Exception ex)
        {
            Debug.LogError(ex.Message);
        }
    }

    private bool ContainsPlayerUID()
    {
        bool contains = false;

        string uid = GetUIDPlayer();

        foreach (PlayerData item in m_ListProfiles)
        {
            if (item._uid.Equals(uid))
            {
                contains = true;
                break;
            }
        }

        return contains;
    }

    private void SortProfiles()
    {
        m_ListProfiles.Sort(ProfileComparer);
    }

    /// <summary>
    /// y - x sorts by descending rating. List.Sort is not stable, so players with equal ratings
    /// have no fixed order.
    /// </summary>
    private int ProfileComparer(PlayerData x, PlayerData y)
    {
        return y.levelRating - x.levelRating;
    }

    /// <summary>
    /// Uploads ten test profiles, one per frame, with ids made of the device id plus 0 to 9, so
    /// every run reuses the same ids. Wins are 1 to 29, losses 1 to 19, icon 0 to 6, and rating is
    /// wins plus 1 to 9. Names are cut to 15 characters.
    /// </summary>
    IEnumerator Fill()
    {
        for (int i = 0; i < 10; i++)
        {
            bool send = true;

            int wins = UnityEngine.Random.Range(1, 30);
            int loses = UnityEngine.Random.Range(1, 20);
            int totalGame = loses + wins;

            string pName = GetComponent<NameGenerator_leader>().NextName;

            if (pName.Length > 15)
            {
                pName = pName.Substring(0, 15);
            }

            PlayerData _player = new PlayerData();
            int winPercent = 0;

            if (totalGame != 0)
            {
                winPercent = (int)((float)wins / totalGame * 100f);
            }

            _player._uid = GetUIDPlayer() + i.ToString();
            _player.namePlayer = pName;
            _player.idIcon = UnityEngine.Random.Range(0, 7);
            _player.levelRating = UnityEngine.Random.Range(1, 10) + wins;
            _player.winCount = wins;
            _player.loseCount = loses;
            _player.winPercent = winPercent;

            string json = JsonUtility.ToJson(_player);

            Debug.Log(pName);

            Firebase.Instance.PutProfileData(_player._uid, json,
            (v) =>
            {
                send = false;
            }, null);

            yield return new WaitForEndOfFrame(); 
        }
    }

    [ContextMenu("Fill Table Rating Data")]
    public void FillTableRatingRandom()
    {
        StartCoroutine(Fill());
    }
}
