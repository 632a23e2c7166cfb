using UnityEngine;

/// <summary>
/// Base of the menu windows. Show and Hide set the target alpha, and the panel fades to it each frame.
/// Subclasses hook Show and Hide to the events in their own OnEnable and OnDisable.
/// </summary>
public abstract class BaseViewController : MonoBehaviour
{
	public UIPanel panel;
	public float alpha;
	public float speed = 10f;

	void Awake()
	{
		// The panel starts at the target alpha, so a hidden window is invisible from the first frame.
		panel.alpha = alpha;
	}

	void Update()
	{
		AdditionalUpdate();
	}

	protected virtual void AdditionalUpdate()
	{
		panel.alpha = Mathf.Lerp(panel.alpha, alpha, speed * Time.deltaTime);
	}

	public void Show()
	{
		alpha = 1f;
	}

	public void Hide()
	{
		alpha = 0f;
	}
}
