/*
 * In multiplayer, shows the opponent's circular avatar, using the stored enemy avatar ID as an
 * index into avatarsList.
 */
using UnityEngine;

public class EnemyAvatarCircle : MonoBehaviour 
{
    public AvatarImageList avatarList;
    
	// Use this for initialization
	void Start () 
	{
		if (AppInfo.IsSinglePlayerMode() == false) 
		{
			UITexture tex = this.GetComponent<UITexture> ();
			tex.mainTexture = this.avatarList.avatarsList[AppInfo.GetEnemyAvatarID ()].texCircle;
		}
	}
}
