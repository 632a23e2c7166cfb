using UnityEngine;

/// <summary>
/// The avatar pictures, indexed by avatar ID: a square picture for the profile and the battle, a
/// circle one for the leaderboard and the enemy's badge.
/// </summary>
public class AvatarImageList : ScriptableObject
{
	[System.Serializable]
	public class AvatarImage
	{
		// The pictures are art and not in the repository: blank placeholders.
		public Texture2D texNormal = new Texture2D(128, 128);
		public Texture2D texCircle = new Texture2D(128, 128);
	}

	// IDs 0-6: the leaderboard's sample players draw from these, and 3 is the default avatar.
	public AvatarImage[] avatarsList = {
		new AvatarImage(), new AvatarImage(), new AvatarImage(), new AvatarImage(),
		new AvatarImage(), new AvatarImage(), new AvatarImage()
	};

	public Texture GetNormalAvatar(int id)
	{
		return this.avatarsList[id].texNormal;
	}

	public Texture GetCircleAvatar(int id)
	{
		return this.avatarsList[id].texCircle;
	}
}
