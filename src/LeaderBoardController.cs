/*
 * Builds the on-screen leaderboard each time the leaderboard button event fires, and tears it down
 * on the close event. CreateTable asks ManagerPlayerData to download profiles. Its success
 * callback, ParseData, lays out up to ten rows from the sorted m_ListProfiles. If the local player
 * ranks below those ten, it rewrites the bottom rows to show the player and the ranks around them.
 * Progress is reported through static events that views such as the spinner subscribe to, and a
 * coroutine then scrolls to the player's row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaderBoardController : MonoBehaviour
{
    /// <summary>
    /// Parameterless signature shared by every static status event below.
    /// </summary>
    public delegate void Alert();

    public Transform leaderboardParent;
    public LeaderBoardItem itemPrefab;
    public GameObject itemEmptyPrefab;
    /// <summary>
    /// The events are static, so subscribers hook them on the class without a reference to an
    /// instance. Each Send method below raises its event only when it has a subscriber.
    /// </summary>
    public static event Alert showSpinner;
    public static event Alert hideSpinner;
    public static event Alert connecting;
    public static event Alert endConnecting;
    public static event Alert connectedSuccess;
    public static event Alert connectedFailed;

    /// <summary>
    /// Rows built by ParseData, in table order. Row positions never change after creation, so later
    /// code rewrites rows by their index counted from the end of this list. DestroyTable empties
    /// it.
    /// </summary>
    public List<LeaderBoardItem> listItemPlayerData;
    public ManagerPlayerData _managerPlayerData;
    public AvatarImageList avatarItemsList;

    /// <summary>
    /// Row currently highlighted as the local player; DelayMoveToplayer centres on it.
    /// </summary>
    private GameObject _playerItem;
    /// <summary>
    /// Optional filler row placed below the ten rows and destroyed together with them.
    /// </summary>
    private GameObject _emptyItem;
    /// <summary>
    /// Row pitch in local units. Row n sits at y = 300 - 124n, so row 0 is at 300 and row 9 is at
    /// -816.
    /// </summary>
    private int _heightItem = 124;
    private int _indent = 300;
    private int _playerPlaceInTable;

    /// <summary>
    /// The local player's 0-based index in m_ListProfiles, or -1 until it is found; ParseData
    /// resets it on every parse.
    /// </summary>
    private int userNumberInTable = -1;

    /// <summary>
    /// Subscriptions are paired with OnDisable, so a disabled controller neither builds nor
    /// destroys rows.
    /// </summary>
    void OnEnable()
    {
        GameEventManager.closeLeaderBoardButClick += DestroyTable;
        GameEventManager.leaderBoardButClick += CreateTable;
    }

    void OnDisable()
    {
        GameEventManager.closeLeaderBoardButClick -= DestroyTable;
        GameEventManager.leaderBoardButClick -= CreateTable;
    }

    /// <summary>
    /// Hides the spinner, then destroys every row and the filler so the next CreateTable starts
    /// from an empty list.
    /// </summary>
    void DestroyTable()
    {
        if (hideSpinner != null)
        {
            hideSpinner();
        }
        for (int i = 0; i < listItemPlayerData.Count; i++)
        {
            Destroy(listItemPlayerData[i].gameObject);
        }
        listItemPlayerData.Clear();
        if (_emptyItem != null)
        {
            Destroy(_emptyItem);
        }
    }
    /// <summary>
    /// Each Send helper invokes its event only when it is non-null, which avoids invoking an event
    /// that has no handlers.
    /// </summary>
    void SendLeaderBoardShowSpinner()
    {
        if (showSpinner != null)
        {
            showSpinner();
        }
    }
    void SendLeaderBoardHideSpinner()
    {
        if (hideSpinner != null)
        {
            hideSpinner();
        }
    }
    void SendLeaderBoardEndConnecting()
    {
        if (endConnecting != null)
        {
            endConnecting();
        }
    }
    void SendLeaderBoardConnecting()
    {
        if (connecting != null)
        {
            connecting();
        }
    }
    void SendLeaderBoardConnectionSuccess()
    {
        if (connectedSuccess != null)
        {
            connectedSuccess();
        }
    }
    void SendLeaderBoardConnectionFailed()
    {
        if (connectedFailed != null)
        {
            connectedFailed();
        }
    }


    #region NEW
    /// <summary>
    /// Raises connecting and showSpinner, then starts the download. ParseData or FailData runs
    /// later when the request completes, so no rows exist when this method returns.
    /// </summary>
    private void CreateTable()
    {
        SendLeaderBoardConnecting();
        SendLeaderBoardShowSpinner();
        _managerPlayerData.GetDataFromServer(ParseData, FailData);
    }


    /// <summary>
    /// Runs after ManagerPlayerData has filled m_ListProfiles and sorted it highest levelRating
    /// first, so a profile's position in the list is its rank.
    /// </summary>
    private void ParseData()
    {
        string UidMy = _managerPlayerData.GetUIDPlayer();
        // iLocal is the rank index. border is how many rows from the end the player's row lands
        // when the player ranks outside the visible ten.
        int iLocal = 0;
        userNumberInTable = -1;
        bool userExist = false;
        int border = 0;
        // Only the first boardTable profiles get rows; the bottom ones may later be reused for the
        // player's neighbourhood.
        int boardTable = 10;


        foreach (PlayerData item in _managerPlayerData.m_ListProfiles)
        {
            // table
            if (iLocal < boardTable)
            {
                var clone = Instantiate(itemPrefab, leaderboardParent);
                clone.transform.parent = leaderboardParent;
                clone.transform.localScale = Vector3.one;
                clone.namePlayerLabel.text = item.namePlayer;
                clone.numberLabel.text = (iLocal + 1).ToString();
                clone.levelRatingLabel.text = item.levelRating.ToString();
                // Collider height is set to the row pitch, so each row's hit area is one row tall.
                clone.GetComponent<BoxCollider>().size = new Vector3(clone.GetComponent<BoxCollider>().size.x, _heightItem, clone.GetComponent<BoxCollider>().size.z);
                clone.winPercentLabel.text = item.winPercent.ToString() + " %";
                clone.winLoselabel.text = item.winCount.ToString() + "/" + item.loseCount.ToString();
                clone.idIconTexture.mainTexture = avatarItemsList.GetCircleAvatar(item.idIcon);
                // Example: iLocal 3 gives y = 3 * -124 + 300 = -72.
                clone.transform.localPosition = new Vector2(0, iLocal * -_heightItem + _indent);
                // Odd rows show the darker stripe, so the row shading alternates.
                if (iLocal % 2 != 0)
                {
                    clone.darkBlack.SetActive(true);
                    clone.darkBlack.GetComponent<UI2DSprite>().height = _heightItem;
                    clone.darkBlack.transform.localPosition = new Vector2(0, 3);
                }
                else
                {
                    clone.darkBlack.SetActive(false);
                }
                // The local player is in the top ten, so the row is highlighted in place: backing
                // shown, fonts 10 larger and icon 35 wider. userExist is set so the rewrite passes
                // below are skipped.
                if (item._uid == UidMy)
                {
                    print(iLocal);
                    userNumberInTable = iLocal;
                    clone.playerBack.SetActive(true);
                    clone.darkBlack.SetActive(false);
                    clone.namePlayerLabel.fontSize += 10;
                    clone.numberLabel.fontSize += 10;
                    clone.levelRatingLabel.fontSize += 10;
                    clone.winLoselabel.fontSize += 10;
                    clone.winPercentLabel.fontSize += 10;
                    clone.idIconTexture.GetComponent<UITexture>().width += 35;
                    clone.idIconTexture.transform.GetChild(0).GetComponent<UI2DSprite>().width += 35;
                    _playerItem = clone.gameObject;
                    userExist = true;
                }
                // The first three ranks each get their own number colour.
                if (iLocal == 0)
                {
                    clone.numberLabel.color = new Color32(250, 217, 0, 255);
                }
                if (iLocal == 1)
                {
                    clone.numberLabel.color = new Color32(200, 190, 190, 255);
                }
                if (iLocal == 2)
                {
                    clone.numberLabel.color = new Color32(204, 126, 49, 255);
                }
                listItemPlayerData.Add(clone);
            }
            // Reached only when the player ranks outside the top ten. border is 1 when the player
            // is last in the list, 2 when second to last, and otherwise 3, which leaves room below
            // the player's row for the ranks that follow.
            if (!userExist && item._uid == UidMy)
            {
                userNumberInTable = iLocal;
                if (userNumberInTable == _managerPlayerData.m_ListProfiles.Count - 1)
                {
                    border = 1;
                }
                else if (userNumberInTable == _managerPlayerData.m_ListProfiles.Count - 2)
                {
                    border = 2;
                }
                else
                {
                    border = 3;
                }
                // Writes the player's data and real rank into row Count - border, then gives that
                // row the same highlight as an in-place player row.
                CreateItem(border, item, iLocal);
                listItemPlayerData[listItemPlayerData.Count - border].playerBack.SetActive(true);
                listItemPlayerData[listItemPlayerData.Count - border].darkBlack.SetActive(false);
                listItemPlayerData[listItemPlayerData.Count - border].namePlayerLabel.fontSize += 10;
                listItemPlayerData[listItemPlayerData.Count - border].numberLabel.fontSize += 10;
                listItemPlayerData[listItemPlayerData.Count - border].levelRatingLabel.fontSize += 10;
                listItemPlayerData[listItemPlayerData.Count - border].winLoselabel.fontSize += 10;
                listItemPlayerData[listItemPlayerData.Count - border].winPercentLabel.fontSize += 10;
                listItemPlayerData[listItemPlayerData.Count - border].idIconTexture.GetComponent<UITexture>().width += 35;
                listItemPlayerData[listItemPlayerData.Count - border].idIconTexture.transform.GetChild(0).GetComponent<UI2DSprite>().width += 35;
                _playerItem = listItemPlayerData[listItemPlayerData.Count - border].gameObject;
            }

            iLocal++;
        }

        // The second pass fills the bottom rows around the overwritten player row with the ranks
        // just above and below it. Example: with 30 profiles and the player at index 14, border is
        // 3, so rows 5 to 9 show ranks 13, 14, 15 (the player), 16 and 17.
        int i = 0;
        int beneath = 0;
        foreach (PlayerData item in _managerPlayerData.m_ListProfiles)
        {
            if (!userExist)
            {
                // With border 1 the player is last, so only the two ranks above are written, into
                // the rows above the player's row.
                if (border == 1)
                {

                    if (i == userNumberInTable - 1)
                    {
                        beneath = 2;
                        CreateItem(beneath, item, i);
                    }
                    if (i == userNumberInTable - 2)
                    {
                        beneath = 3;
                        CreateItem(beneath, item, i);
                    }

                }
                else if (border == 2)
                {
                    // With border 2, the two ranks above and the single rank below the player are
                    // written.
                    if (i == userNumberInTable - 1)
                    {
                        beneath = 3;
                        CreateItem(beneath, item, i);
                    }
                    if (i == userNumberInTable - 2)
                    {
                        beneath = 4;
                        CreateItem(beneath, item, i);
                    }

                    if (i == userNumberInTable + 1)
                    {
                        beneath = 1;
                        CreateItem(beneath, item, i);
                    }

                }
                else
                {
                    // Otherwise the two ranks above and the two below are written, filling the
                    // last five rows.
                    if (i == userNumberInTable - 1)
                    {
                        beneath = 4;
                        CreateItem(beneath, item, i);
                    }
                    if (i == userNumberInTable - 2)
                    {
                        beneath = 5;
                        CreateItem(beneath, item, i);
                    }
                    if (i == userNumberInTable + 1)
                    {
                        beneath = 2;
                        CreateItem(beneath, item, i);
                    }
                    if (i == userNumberInTable + 2)
                    {
                        beneath = 1;
                        CreateItem(beneath, item, i);
                    }

                }
            }
            i++;
        }
        // The filler goes in the slot after the tenth row, at y = 10 * -124 + 300 = -940. It is
        // added only when AppInfo.GetNoAds() is not 1.
        if (AppInfo.GetNoAds() != 1)
        {
            var item = Instantiate(itemEmptyPrefab, leaderboardParent);
            _emptyItem = item;
            item.transform.parent = leaderboardParent;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector2(0, boardTable * -_heightItem + _indent);
        }
        // Status events fire only once all rows exist; the scroll starts after them.
        SendLeaderBoardConnectionSuccess();
        SendLeaderBoardHideSpinner();
        SendLeaderBoardEndConnecting();
        StartCoroutine(DelayMoveToplayer());
    }

    /// <summary>
    /// Adds UICenterOnChild on first use and waits 0.3 s. It then hands the component to the
    /// parent's UIScrollView, centres on the chosen row, and disables the component again.
    /// </summary>
    private IEnumerator DelayMoveToplayer()
    {
        if (leaderboardParent.GetComponent<UICenterOnChild>() == null)
            leaderboardParent.gameObject.AddComponent<UICenterOnChild>();
        leaderboardParent.GetComponent<UICenterOnChild>().enabled = true;
        yield return new WaitForSeconds(0.3f);
        leaderboardParent.transform.parent.GetComponent<UIScrollView>().centerOnChild = leaderboardParent.GetComponent<UICenterOnChild>();
        print(userNumberInTable + ", " + listItemPlayerData.Count);
        // When the player is in the last two rows or beyond the table, the second-to-last row is
        // centred instead. Mathf.Max keeps the index non-negative when there are fewer than two
        // rows. Example: with ten rows and player index 14, 14 > 7, so row 8 is centred.
        if (userNumberInTable > listItemPlayerData.Count - 3)
        {
            leaderboardParent.transform.parent.GetComponent<UIScrollView>().centerOnChild.CenterOn(listItemPlayerData[Mathf.Max(listItemPlayerData.Count - 2, 0)].transform);
        }
        else
        {
            leaderboardParent.transform.parent.GetComponent<UIScrollView>().centerOnChild.CenterOn(_playerItem.transform);
        }
        leaderboardParent.gameObject.GetComponent<UICenterOnChild>().enabled = false;

    }
    /// <summary>
    /// Overwrites the text and avatar of the row _border places from the end with a profile and its
    /// 1-based rank. Row position, stripe and rank colour are left unchanged.
    /// </summary>
    private void CreateItem(int _border, PlayerData _item, int _iLocal)
    {
        listItemPlayerData[listItemPlayerData.Count - _border].namePlayerLabel.text = _item.namePlayer;
        listItemPlayerData[listItemPlayerData.Count - _border].numberLabel.text = (_iLocal + 1).ToString();
        listItemPlayerData[listItemPlayerData.Count - _border].levelRatingLabel.text = _item.levelRating.ToString();
        listItemPlayerData[listItemPlayerData.Count - _border].winPercentLabel.text = _item.winPercent.ToString() + " %";
        listItemPlayerData[listItemPlayerData.Count - _border].idIconTexture.mainTexture = avatarItemsList.GetCircleAvatar(_item.idIcon);
        listItemPlayerData[listItemPlayerData.Count - _border].winLoselabel.text = _item.winCount.ToString() + "/" + _item.loseCount.ToString();
    }

    /// <summary>
    /// On the failure path the code reports the failure and hides the spinner; no rows are built.
    /// </summary>
    private void FailData()
    {
        SendLeaderBoardConnectionFailed();
        SendLeaderBoardHideSpinner();
    }
    #endregion

}
