using UnityEngine;

/// <summary>
/// Prices and lock state of the avatars. An avatar with no price is free; a priced one stays locked
/// until bought, and the purchase is kept through AppInfo.
/// </summary>
public class AvatarImageManager : MonoBehaviour
{
	public static AvatarImageManager Instance;

	// Gold price per avatar ID; the default avatar 3 is free.
	public int[] prices = { 100, 100, 150, 0, 150, 200, 300 };

	void Awake()
	{
		Instance = this;
	}

	public bool IsLocked(int id)
	{
		return this.prices[id] > 0 && !AppInfo.IsAvatarUnlocked(id);
	}

	public int GetPriceAvatar(int id)
	{
		return this.prices[id];
	}

	public void UnlockAvatar(int id)
	{
		AppInfo.UnlockAvatar(id);
	}
}
