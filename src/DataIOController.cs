using UnityEngine;
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

/// <summary>
/// Drives the match handshake by resending the current step's RPC once a second until the peer's
/// acknowledgement RPC advances dataQueueId.
/// </summary>
public class DataIOController : Photon.PunBehaviour, IPunObservable
{
    public PhotonView photonView;

    private int _k;

    public static bool goToGame;

    #region Data Sending Process
    /// <summary>
    /// Steps 0 to 3: swap params, agree to arrange ships, swap ships, then exchange shots. Only
    /// moves forward until EnemyDisconnected resets it.
    /// </summary>
    private int dataQueueId = 0; // get, re, all, set, go

    // put params
    private bool enemyGotMyParams = false;

    // update params in arrangement scene
    private bool iamReadyToLocateShips = false;
    private bool enemyReadyToLocateShips = false;
    private bool isArrangementSceneLoaded = false;

    // share positions params
    private bool iamReadyForBattle = false;
    private bool enemyGotMyShips = false;
    private bool iGotEnemyShips = false;
    private bool isBattleSceneLoaded = false;

    // song the new round
    private bool iReceivedEnemyShot = false;

    // transfer move params
    private int _x, _y;
    private bool _superbomb = false;
    /// <summary>
    /// Starts true so step 3 sends nothing until SetCell queues a shot.
    /// </summary>
    private bool enemyReceivedMyShot = true;
    #endregion


    // start and update
    void Start()
    {
        // Puts every handshake flag into its starting state before the loop first runs.
        EnemyDisconnected();
        StartCoroutine(IEUpdater());
    }

    #region Event Functonality
    void OnEnable()
    {
        GameEventManager.enemyDisconnected += EnemyDisconnected;
        GameEventManager.playerReadyToLocateShips += ReadyToLocateShips;
        GameEventManager.playButClick += ReadyToStartBattle;
        GameEventManager.playerCellClick += SetCell;
        // Leaving the room reuses the disconnect reset, so a new room starts again at step 0.
        GameEventManager.leaveRoom += EnemyDisconnected;
        GameEventManager.myMessage += SendMessageId;
    }

    void OnDisable()
    {
        GameEventManager.enemyDisconnected -= EnemyDisconnected;
        GameEventManager.playerReadyToLocateShips -= ReadyToLocateShips;
        GameEventManager.playButClick -= ReadyToStartBattle;
        GameEventManager.playerCellClick -= SetCell;
        GameEventManager.leaveRoom -= EnemyDisconnected;
        GameEventManager.myMessage -= SendMessageId;
    }
    #endregion

    // disconnect
    void OnDisconnectedFromPhoton()
    {
        Debug.Log("Disconnected from photon");
        EnemyDisconnected();
    }

    #region Evemt Alerts
    /// <summary>
    /// Stores only the latest shot; a second click before the acknowledgement overwrites the first
    /// unsent one.
    /// </summary>
    void SetCell(int x, int y, bool superbomb)
    {
        _x = x;
        _y = y;

        _superbomb = superbomb;

        // Marks the shot as pending so the loop resends it each second until
        // GetEnemyReceivedMyShot arrives.
        enemyReceivedMyShot = false;
    }

    void ReadyToLocateShips()
    {
        iamReadyToLocateShips = true;
    }

    void ReadyToStartBattle()
    {
        iamReadyForBattle = true;
    }

    void EnemyDisconnected()
    {
        // data processing
        dataQueueId = 0; // get, re, all, set, go

        // put params
        enemyGotMyParams = false;

        // update params in arrangement scene
        iamReadyToLocateShips = false;
        enemyReadyToLocateShips = false;
        isArrangementSceneLoaded = false;

        // share positions params
        enemyGotMyShips = false;
        iGotEnemyShips = false;
        iamReadyForBattle = false;
        isBattleSceneLoaded = false;

        goToGame = false;

        // song the new round
        iReceivedEnemyShot = false;

        // transfer move params
        enemyReceivedMyShot = true;
        _superbomb = false;
    }
    #endregion
        
    // main cycle
    IEnumerator IEUpdater()
    {     
        while (true)
        {
            // Outside a room nothing is sent, but flags keep their values until a reset event.
            if (PhotonNetwork.inRoom)
                SendNextData();

            // frequneceone second
            yield return new WaitForSeconds(1f);
        }
    }

    // for pun interface - not used
    public void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info)
    {
        if (stream.isWriting)
        {
            
        }
        else
        {
            Debug.Log("Data Received");
        }
    }

    #region Data Sending and Getting Methods
    public void SendNextData()
    {
        switch (dataQueueId)
        {
            case 0: // enemy got my params
                // Resent every second until the enemy replies; the reply moves the queue to step
                // 1.
                if (!enemyGotMyParams)
                    SendPlayerParams(AppInfo.GetPlayerName(), AppInfo.GetWinsOnline() + AppInfo.GetWinsOffline(), AppInfo.GetAvatarID());
                break;
            case 1: // enemy ready to locate ships
                // Keeps announcing readiness because the enemy may not have been ready when it
                // last arrived.
                if (iamReadyToLocateShips)
                    SendReadyToLocateShips();

                // The scene loads once, only after both sides are ready; the flag guards against a
                // second load on a later tick.
                if (iamReadyToLocateShips && enemyReadyToLocateShips && !isArrangementSceneLoaded)
                {
                    AppInfo.LoadScene(Scenes.ShipsArrangement);
                    isArrangementSceneLoaded = true;

                    dataQueueId = 2;
                }
                break;
            case 2: // transfer ships
                // Resends the full ship layout each tick until step 3, because arrival is only
                // known from the enemy's acknowledgement.
                if (iamReadyForBattle)
                    SendShipsParams(ShipPosController.playerShips, ShipPosController.playerPos, ShipPosController.playerRot);

                if (iGotEnemyShips)
                    SendIGotEnemyShips();

                // Both directions must be confirmed before battle; goToGame is only set here and
                // cleared on reset.
                if (iGotEnemyShips && enemyGotMyShips && !isBattleSceneLoaded)
                {
                    goToGame = true;

                    isBattleSceneLoaded = true;
                    dataQueueId = 3;
                }
                break;
            case 3: // transfer cell turn num
                // Step 3 has no exit; it stays here for the rest of the match.
                if (!enemyReceivedMyShot)
                    SendShot(_x, _y, _superbomb);
                break;
        }
    }

    // send player name, rating and avatar id
    public void SendPlayerParams(string name, int rating, int avatarId)
    {
        photonView.RPC("GetEnemyParams", PhotonTargets.Others, name, rating, avatarId);
    }

    // send flag to enemy that i got his params
    public void SendIGotEnemyParams()
    {
        photonView.RPC("GetEnemyGotMyParams", PhotonTargets.Others);
    }

    // is ready to locate ships
    public void SendReadyToLocateShips()
    {
        photonView.RPC("GetEnemyReadyToLocateShips", PhotonTargets.Others);
    }

    // transfer ships
    public void SendShipsParams(int[,] playerFieldArray, Vector3[] shipsPositions, Quaternion[] shipsRotations)
    {
        // BinaryFormatter cannot write Vector3 or Quaternion directly, so arrays are turned into
        // serializable wrappers first.
        photonView.RPC("GetShipsParams", PhotonTargets.Others, Serialize(playerFieldArray), Serialize(MakeVector3ArraySerializable(shipsPositions)), Serialize(MakeQuaternionArraySerializable(shipsRotations)));
    }

    // send flag to enemy that i got his ships
    public void SendIGotEnemyShips()
    {
        photonView.RPC("GetEnemyGotMyShips", PhotonTargets.Others);
    }


    // transfer cell turn num: x, y
    public void SendShot(int x, int y, bool superbomb)
    {
        // transfer shot in network
        photonView.RPC("GetShot", PhotonTargets.Others, x, y, superbomb);
    }

    // send flag to enemy that i got his shot
    public void SendIReceivedEnemyShot()
    {
        photonView.RPC("GetEnemyReceivedMyShot", PhotonTargets.Others);
    }

    // texting in chat
    public void SendMessageId(int id)
    {
        photonView.RPC("GetMessageId", PhotonTargets.Others, id);
    }

    #region Received Data Processing
    // received in net params from enemy
    [PunRPC]
    void GetEnemyParams(string name, int rating, int avatarId)
    {
        // put enemy params on arrangement scene
        GameEventManager.SendEnemyName(name);
        GameEventManager.SendEnemyRating(rating);
        GameEventManager.SendEnemyAvatarId(avatarId);

        // put enemy params in AppInfo
        AppInfo.SetEnemyName(name);
        AppInfo.SetEnemyRating(rating);
        AppInfo.SetEnemyAvatarID(avatarId);

        // Acknowledges on each receipt, so repeated sends from the enemy each get a reply.
        SendIGotEnemyParams();
    }

    // enemy got my params
    [PunRPC]
    void GetEnemyGotMyParams()
    {
        enemyGotMyParams = true;

        // Can arrive while still sending params and moves this side to step 1 regardless of
        // current step.
        dataQueueId = 1;
    }

    // enemy got ready to locate ships
    [PunRPC]
    void GetEnemyReadyToLocateShips()
    {
        enemyReadyToLocateShips = true;

        GameEventManager.SendEnemyReadyToLocateShips();
    }

    // received ships positions and rotations
    [PunRPC]
    void GetShipsParams(byte[] playerFieldArray, byte[] shipsPositions, byte[] shipsRotations)
    {
        // Overwrites previous enemy data on every resend; the same layout keeps arriving until the
        // enemy sees our acknowledgement.
        ShipPosController.enemyShips = Deserialize<int[,]>(playerFieldArray);
        ShipPosController.enemyPos = MakeSerializableArrayToVector3(Deserialize<SerializableVector3[]>(shipsPositions));
        ShipPosController.enemyRot = MakeSerializableArrayToQuaternion(Deserialize<SerializableQuaternion[]>(shipsRotations));

        iGotEnemyShips = true;
    }

    // enemy got my ships
    [PunRPC]
    void GetEnemyGotMyShips()
    {
        enemyGotMyShips = true;
    }

    // receive enemy shot
    [PunRPC]
    void GetShot(int x, int y, bool superbomb)
    {
        // event for shooting funcionality handler
        GameEventManager.SendEnemyCellClick(x, y, superbomb);

        // show players move
        GameEventManager.SendEnemyMoveEvent();

        // Shots are not deduplicated; a resend arriving before our acknowledgement raises the
        // click events again.
        iReceivedEnemyShot = true;

        SendIReceivedEnemyShot();

        Debug.Log("received x=" + x + " y=" + y + " superbomb=" + superbomb);
    }

    // enemy got my shot
    [PunRPC]
    void GetEnemyReceivedMyShot()
    {
        // show enemy's turn
        GameEventManager.SendPlayerMoveEvent();

        // Stops resending of the pending shot; the next SetCell starts a new one.
        enemyReceivedMyShot = true;
    }

    // enemy sent new message
    [PunRPC]
    void GetMessageId(int id)
    {        
        GameEventManager.SendEnemyMessage(id);
    }
    #endregion

    #region Serializ/deserialize methods
    // serialize array
    public static byte[] Serialize(int[,] toSerialize)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, toSerialize);

        return ms.ToArray();
    }

    // serialize array
    public static byte[] Serialize(SerializableVector3[] toSerialize)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, toSerialize);

        return ms.ToArray();
    }

    // serialize array
    public static byte[] Serialize(SerializableQuaternion[] toSerialize)
    {
        BinaryFormatter bf = new BinaryFormatter();
        MemoryStream ms = new MemoryStream();

        bf.Serialize(ms, toSerialize);

        return ms.ToArray();
    }

    // deserialize array
    public static T Deserialize<T>(byte[] toDeserialize)
    {
        BinaryFormatter bf = new BinaryFormatter();
        // The binder restricts what the network bytes may create; any other type throws
        // SerializationException from Deserialize.
        bf.Binder = new ShipDataBinder();
        MemoryStream ms = new MemoryStream(toDeserialize);

        return (T)bf.Deserialize(ms);
    }

    // only lets the ship data types through when reading data from the network
    private sealed class ShipDataBinder : SerializationBinder
    {
        private static readonly Type[] allowedTypes =
        {
            typeof(int[,]),
            typeof(SerializableVector3[]),
            typeof(SerializableQuaternion[]),
            typeof(SerializableVector3),
            typeof(SerializableQuaternion)
        };

        public override Type BindToType(string assemblyName, string typeName)
        {
            // Matches on full type name only; the assembly name is ignored.
            foreach (Type type in allowedTypes)
                if (type.FullName == typeName)
                    return type;

            throw new SerializationException("Unexpected type: " + typeName);
        }
    }

    // make the array of vector3 be serializable
    SerializableVector3[] MakeVector3ArraySerializable(Vector3[] array)
    {
        // Relies on implicit conversion from Vector3 to SerializableVector3; a null array throws.
        SerializableVector3[] serVector3 = new SerializableVector3[array.Length];

        for (int i = 0; i < array.Length; i++)
            serVector3[i] = array[i];

        return serVector3;
    }
    
    // make the array of serializable vector3 be normal vector3
    Vector3[] MakeSerializableArrayToVector3(SerializableVector3[] array)
    {
        Vector3[] vectors = new Vector3[array.Length];

        for (int i = 0; i < array.Length; i++)
            vectors[i] = array[i];

        return vectors;
    }

    // make the array of quaternion be serializable
    SerializableQuaternion[] MakeQuaternionArraySerializable(Quaternion[] array)
    {
        SerializableQuaternion[] serQuaternion = new SerializableQuaternion[array.Length];

        for (int i = 0; i < array.Length; i++)
            serQuaternion[i] = array[i];

        return serQuaternion;
    }

    // make the array of serializable quaternion be normal quaternion
    Quaternion[] MakeSerializableArrayToQuaternion(SerializableQuaternion[] array)
    {
        Quaternion[] quaternions = new Quaternion[array.Length];

        for (int i = 0; i < array.Length; i++)
            quaternions[i] = array[i];

        return quaternions;
    }
    #endregion
    #endregion

}
