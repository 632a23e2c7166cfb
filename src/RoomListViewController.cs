/*
 * Builds a fixed pool of 50 room rows from a donor row at start and caches each row's labels,
 * sprite and join button. It then fills them whenever ConnectionController raises updateRows with
 * the current Photon room list. Updates that arrive before the pool is cached are dropped by the
 * loaded flag. Rooms fill the rows in list order, and at least seven rows stay visible as blank
 * filler. Whether any room was listed decides, by scale, if the header or the no-rooms notice
 * shows.
 */
using UnityEngine;
using System.Collections;
using Hashtable = ExitGames.Client.Photon.Hashtable;

public class RoomListViewController : MonoBehaviour {

    public Transform parent;
    public Transform donorRow;
    public Transform noRoomsTransform;
    public Transform headerLineRoot;
    /// <summary>
    /// Indexed by the 1-based epochId room property minus one.
    /// </summary>
    string[] epochNames = new string[] { Words.ancient, Words.medieval, Words.modern };

    UILabel[] roomNameLabels;
    UILabel[] epochLabels;
    UISprite[] playersCountSprites;
    RowId[] rowIds;
    UITable table;
    Transform[] rows;
    BoxCollider[] joinButtonsColliders;
    UISprite[] joinButtonsSprites;
    UILabel[] joinButtonLabels;
    /// <summary>
    /// Rooms beyond this count get no row.
    /// </summary>
    int maxRowsCount = 50;

    bool loaded;
    IEnumerator Start() 
    {
        loaded = false;
        rows = new Transform[maxRowsCount];
        roomNameLabels = new UILabel[rows.Length];
        playersCountSprites = new UISprite[rows.Length];
        epochLabels = new UILabel[rows.Length];
        rowIds = new RowId[rows.Length];

        joinButtonsColliders = new BoxCollider[rows.Length];
        joinButtonsSprites = new UISprite[rows.Length];
        joinButtonLabels = new UILabel[rows.Length];

        for (int i = 0; i < rows.Length; i++)
        {
            rows[i] = Instantiate(donorRow);
            rows[i].parent = donorRow.parent;
            rows[i].localScale = Vector3.one;
            // Stacks the copies 100 units apart downward, so row 3 sits 300 units below the donor.
            rows[i].localPosition = donorRow.localPosition + new Vector3(0, -100, 0) * i;
            rows[i].name = "Row" + i;
            rowIds[i] = rows[i].GetComponent<RowId>();
            rowIds[i].id = i;
            // Odd rows get the line sprite and even rows none, giving alternating stripes.
            rows[i].GetComponent<UISprite>().spriteName = i % 2 != 0 ? "line" : string.Empty;
            rows[i].gameObject.SetActive(false);
        }
        // The donor is only a template and is destroyed once its 50 copies exist.
        DestroyObject(donorRow.gameObject);

        // Waits one frame before reading the child hierarchy of the new rows.
        yield return null;

        for (int i = 0; i < rows.Length; i++)
        {
            // Relies on a fixed child order: 0 room name, 1 epoch, 2 player count, 3 join button
            // with its label beneath it.
            roomNameLabels[i] = rows[i].GetChild(0).GetChild(0).GetComponent<UILabel>();
            epochLabels[i] = rows[i].GetChild(1).GetChild(0).GetComponent<UILabel>();
            playersCountSprites[i] = rows[i].GetChild(2).GetChild(0).GetComponent<UISprite>();
            joinButtonsColliders[i] = rows[i].GetChild(3).GetChild(0).GetComponent<BoxCollider>();
            joinButtonsSprites[i] = rows[i].GetChild(3).GetChild(0).GetComponent<UISprite>();
            joinButtonLabels[i] = rows[i].GetChild(3).GetChild(0).GetChild(0).GetComponent<UILabel>();
        }

        yield return null;
        // From here on, UpdateRows may use the cached arrays.
        loaded = true;
    }
    void OnEnable()
    {
        ConnectionController.updateRows += UpdateRows;
    }
    void OnDisable()
    {
        ConnectionController.updateRows -= UpdateRows;
    }
    void UpdateRows(RoomInfo[] rooms)
    {
        if (loaded)
        {
            int roomsCount = 0;
            for (int i = 0; i < rows.Length; i++)
            {
                if (i < rooms.Length)
                {
                    rows[i].gameObject.SetActive(true);
                    roomNameLabels[i].text = rooms[i].Name;
                    // A room with 3 players shows the sprite named players_3.
                    playersCountSprites[i].spriteName = "players_" + rooms[i].PlayerCount;
                    // An epochId of 2 maps to index 1, the medieval name.
                    epochLabels[i].text = epochNames[(int)rooms[i].CustomProperties["epochId"] - 1];
                    float labelAlpha = 1f;

                    // Full rooms get a disabled join collider, the off sprite, the in-game text
                    // and a label faded to alpha 0.2.
                    if (rooms[i].PlayerCount < rooms[i].MaxPlayers)
                    {
                        joinButtonsColliders[i].enabled = true;
                        joinButtonsSprites[i].spriteName = "bt_join on";
                        joinButtonLabels[i].text = Words.join;
                    }
                    else
                    {
                        joinButtonsColliders[i].enabled = false;
                        joinButtonsSprites[i].spriteName = "bt_join off";
                        joinButtonLabels[i].text = Words.in_game;
                        labelAlpha = 0.2f;
                    }
                    joinButtonLabels[i].alpha = labelAlpha;
                    roomsCount++;
                }
                else if (i < 7)
                {
                    rows[i].gameObject.SetActive(true);
                    roomNameLabels[i].text = string.Empty;
                    playersCountSprites[i].spriteName = string.Empty;
                    epochLabels[i].text = string.Empty;
                    joinButtonsColliders[i].enabled = false;
                    joinButtonsSprites[i].spriteName = string.Empty;
                    joinButtonLabels[i].text = string.Empty;
                }
                else
                {
                    rows[i].gameObject.SetActive(false);
                }
            }

            // The no-rooms notice and the header are switched by scale, not by SetActive.
            if (roomsCount == 0)
            {
                noRoomsTransform.localScale = Vector3.one;
                headerLineRoot.localScale = Vector3.zero;
            }
            else
            {
                noRoomsTransform.localScale = Vector3.zero;
                headerLineRoot.localScale = Vector3.one;
            }
        }
    }
}

/// <summary>
/// Holds the index that Start gives each row, matching its position in the pool.
/// </summary>
public class RowId : MonoBehaviour
{
    public int id;
}
