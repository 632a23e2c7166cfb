/*
 * Once Photon reports the room joined, spawns the networked "Player" prefab at a fixed start point
 * and makes the follow camera track it.
 */
using UnityEngine;

public class InitPlayer : Photon.MonoBehaviour {

	public BRAVELINSmoothFollow cam;

	void Start () {
	
	}

	void OnJoinedRoom()
	{
		CreatePlayerObject();
	}

	void CreatePlayerObject()
	{
		Vector3 initpos = new Vector3(33.5f, 1.5f, 20.5f);
		GameObject player = PhotonNetwork.Instantiate("Player", initpos, Quaternion.identity, 0);
		cam.target = player.transform;
	}
}
