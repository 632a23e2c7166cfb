/*
 * Hooks a Unity object into Game Center through the Social API: it shows the leaderboard and
 * achievement screens for a signed-in user, and pushes win counts and achievement progress kept in
 * PlayerPrefs. Start may hide the object named "GameCenter" and switch this object off. OnEnable
 * and OnDisable add and remove a handler on ClickGC.click, so it listens only while this object is
 * active. SetSocials reports leaderboards first, then achievements.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class ManagerGC : MonoBehaviour
{
    /// <summary>
    /// Static, so every script can reach the button object that Start stores here; it stays null if
    /// no "GameCenter" object exists when Start runs.
    /// </summary>
    public static GameObject gameCenterBut;
    Transform _gameCenter;
   
    IEnumerator Start()
    {
        if (GameObject.Find("GameCenter"))
        {
            _gameCenter = GameObject.Find("GameCenter").transform;

            // Scaling to zero hides the object visually while leaving it active.
            _gameCenter.localScale = Vector3.zero;

            gameCenterBut = this.gameObject;
            // Turning this object off also runs OnDisable, which removes the click handler.
            gameCenterBut.SetActive(false);
        }

        yield return new WaitForSeconds(.1f);
    }

    void OnEnable()
    {
        ClickGC.click += ClickReceiver;
    }

    void OnDisable()
    {
        ClickGC.click -= ClickReceiver;
    }

    void OnClick()
    {
    }

    void ClickReceiver(int butID)
    {
    }

    void ShowGCLeaderBoard()
    {
        // Both show methods open the native screen only for an authenticated local user; otherwise
        // they just log.
        bool isLoggedInToGC = Social.localUser.authenticated;

        if (isLoggedInToGC)
        {
            Social.ShowLeaderboardUI();
        }
        else
        {
            Debug.Log("==iOS GC [leaderboard] can't report score, not authenticated\n");
        }
    }

    void ShowGCAchievements()
    {
        bool isLoggedInToGC = Social.localUser.authenticated;

        if (isLoggedInToGC)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            Debug.Log("==iOS GC [achievements] can't report score, not authenticated\n");
        }
    }

    void SetSocials()
    {
        SetBoards();
        SetAchieves();
    }
    
    // report scores for leaderboards
    void SetBoards()
    {
        string[] iOS_LeaderboardID = { "com.selritia.BattleshipWarThreeDlite.gvc",
                                       "com.selritia.BattleshipWarThreeDlite.ow"};
        // Parallel to the ID array: offline wins go to the first board, online wins to the second.
        int[] score = { AppInfo.GetWinsOffline(), AppInfo.GetWinsOnline()};

        for (int i = 0; i < iOS_LeaderboardID.Length; i++)
        {
            int sc = score[i];
            string boardID = iOS_LeaderboardID[i];

            // Zero scores are skipped, so a player with no wins sends nothing.
            if (sc != 0)
            {
                // sc and boardID are declared inside the loop, so each callback logs the values of
                // its own iteration.
                Social.ReportScore(sc, boardID, success =>
                {
                    if (success)
                    {
                        Debug.Log("==iOS GC report score ok: " + sc + "\n");
                    }
                    else
                    {
                        Debug.Log("==iOS GC report score Failed: " + boardID + "\n");
                    }
                });
            }
        }
    }

    // report achieves
    void SetAchieves()
    {
        string[] iOS_AchieveID = {
                                    "com.selritia.BattleshipWarThreeDlite.sniper",
                                    "com.selritia.BattleshipWarThreeDlite.survival",
                                    "com.selritia.BattleshipWarThreeDlite.petoffortune",
                                    "com.selritia.BattleshipWarThreeDlite.fleetadmiral1",
                                    "com.selritia.BattleshipWarThreeDlite.fleetadmiral2",
                                    "com.selritia.BattleshipWarThreeDlite.geniusofstrategy1",
                                    "com.selritia.BattleshipWarThreeDlite.geniusofstrategy2",
                                    "com.selritia.BattleshipWarThreeDlite.seawolf1",
                                    "com.selritia.BattleshipWarThreeDlite.seawolf2",
                                    "com.selritia.BattleshipWarThreeDlite.seawolf3",
                                    "com.selritia.BattleshipWarThreeDlite.sharpeye1",
                                    "com.selritia.BattleshipWarThreeDlite.sharpeye2",
                                    "com.selritia.BattleshipWarThreeDlite.sharpeye3",
                                    "com.selritia.BattleshipWarThreeDlite.manofcourage1",
                                    "com.selritia.BattleshipWarThreeDlite.manofcourage2",
                                    "com.selritia.BattleshipWarThreeDlite.manofcourage3",
                                    "com.selritia.BattleshipWarThreeDlite.invinciblewarrior1",
                                    "com.selritia.BattleshipWarThreeDlite.invinciblewarrior2",
                                    "com.selritia.BattleshipWarThreeDlite.invinciblewarrior3",
                                    "com.selritia.BattleshipWarThreeDlite.eliteplayer1",
                                    "com.selritia.BattleshipWarThreeDlite.eliteplayer2",
                                    "com.selritia.BattleshipWarThreeDlite.eliteplayer3"
                                    };

        // Parallel to iOS_AchieveID, index for index. A repeated name means tiered achievements
        // share one PlayerPrefs counter, read from the key name + "Count".
        string[] names = {  "Sniper", "Survival", "PetOfFortune", "FleetAdmiral", "FleetAdmiral",
                            "GeniusOfStrategy", "GeniusOfStrategy", "SeaWolf", "SeaWolf", "SeaWolf",
                            "SharpEye", "SharpEye", "SharpEye", "ManOfCourage", "ManOfCourage",
                            "ManOfCourage", "InvincibleWarrior", "InvincibleWarrior", "InvincibleWarrior", "ElitePlayer",
                            "ElitePlayer", "ElitePlayer"
                         };

        // Target count for each achievement, same index order. For example, SeaWolf needs 50, 100
        // and 200 for its three tiers.
        int[] scoreA = { 1, 1, 1, 2, 3, 5, 7, 50, 100, 200, 3, 4, 5, 10, 20, 30, 3, 5, 7, 3, 5, 10 };

        float[] scoreB = new float[22];

        // The count is fixed at 22, so all four arrays must keep exactly 22 entries or this loop
        // goes out of range.
        for (int i = 0; i < 22; i++)
        {
            // 100f makes this a float division that yields a percentage. A SeaWolf count of 120
            // gives 240 for tier one, 120 for tier two and 60 for tier three.
            scoreB[i] = 100f * PlayerPrefs.GetInt(names[i] + "Count") / scoreA[i];
        }

        for (int i = 0; i < iOS_AchieveID.Length; i++)
        {
            double sc = scoreB[i];
            string achieveID = iOS_AchieveID[i];

            // Values over the target are capped at 100 percent before reporting.
            if (sc > 100)
                sc = 100;

            // A missing PlayerPrefs key reads as 0, so untouched achievements are never reported.
            if (sc != 0)
            {
                Social.ReportProgress(achieveID, sc, success =>
                {
                    if (success)
                    {
                        Debug.Log("==iOS GC report achieve ok: " + sc + "\n");
                    }
                    else
                    {
                        Debug.Log("==iOS GC report achieve Failed: " + achieveID + "\n");
                    }
                });
            }
        }
    }
}
