/*
 * Shows the opponent's square avatar when the enemy avatar ID arrives, and hides it on disconnect
 * or when online panels appear. Alpha animates over one second and vertical scale over 0.2
 * seconds.
 */
using UnityEngine;

public class EnemyAvatarSquare : MonoBehaviour
{
	public AvatarImageList avatarList;
	
	private UITexture tex;
	
	void Awake()
	{
		this.tex = this.GetComponent<UITexture>();
		// Zero scale keeps the avatar invisible until SetAvatar runs.
		this.tex.transform.localScale = Vector3.zero;
	}
	
	// Подписать на события
	void OnEnable()
	{
		GameEventManager.enemyAvatarId += SetAvatar;
		GameEventManager.enemyDisconnected += HideAvatar;
		GameEventManager.showOnlinePanels += HideAvatar;
	}
	
	// Отписаться от событий
	void OnDisable()
	{
		GameEventManager.enemyAvatarId -= SetAvatar;
		GameEventManager.enemyDisconnected -= HideAvatar;
		GameEventManager.showOnlinePanels -= HideAvatar;
	}
	
	private void SetAvatar(int id)
	{
		// The ID is also stored in AppInfo, where EnemyAvatarCircle reads it.
		AppInfo.SetEnemyAvatarID(id);
		this.tex.mainTexture = this.avatarList.GetNormalAvatar(id);
	
		AnimateAlpha(0, 1);
		AnimateScaleY(0, 1);
	}
	
	private void HideAvatar()
	{
		AnimateAlpha(1, 0);
		AnimateScaleY(1, 0);
	}
	
	private void AnimateAlpha(float from, float to)
	{
		LeanTween.value(this.tex.gameObject, delegate(float alpha){this.tex.alpha = alpha;}, from, to, 1);
	}
	
	private void AnimateScaleY(float from, float to)
	{
		// Snaps to the start height first, so the tween always grows or shrinks from a known
		// value.
		this.tex.transform.localScale = new Vector3(1, from, 1);
		LeanTween.scaleY(this.tex.gameObject, to, 0.2f).setEase(LeanTweenType.easeInSine);
	}
}
