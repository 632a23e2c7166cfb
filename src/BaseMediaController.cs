/*
 * Base for a volume control linking a UISlider to an optional AudioSource and to a value stored by
 * subclasses. Awake loads the saved value into the slider, or 0.5 on first run. Start then
 * launches a per-frame loop that saves the slider value, applies it to the audio and reports
 * enabled or disabled only when the value crosses zero. ClickButton toggles between mute and the
 * last non-zero value.
 */
using UnityEngine;
using System.Collections;

public abstract class BaseMediaController : MonoBehaviour {

	public AudioSource audioSource;
	public UISlider slider;
	
	protected float value;
	protected float previousValue;
	
	protected bool currentState;
	protected bool previousState;

	protected abstract bool IsDefaultParamsLoaded ();
	
	protected abstract void SetDefaultParamsLoaded ();
	
	protected abstract float GetValue ();
	
	protected abstract void SaveValue (float v);
	
	protected abstract void SendEnabled ();
	
	protected abstract void SendDisabled ();
	

	protected virtual void Awake () {
		LoadSettings();
	}

	protected virtual void Start () {
		StartCoroutine(IEUpdate());
	}

	protected virtual IEnumerator IEUpdate () {
		while (true) {
			// Volume is set before value is re-read, so the audio follows the slider one frame
			// later.
			if (audioSource != null) {
				audioSource.volume = value;
			}

			value = slider.value;
			SaveValue (value);

			currentState = value > 0;

			if (currentState != previousState) {
				if (currentState) {
					SendEnabled ();
				} else {
					SendDisabled ();
				}
			}

			previousState = currentState;
			
			yield return null;
		}
	}

	protected virtual void LoadSettings () {
		if (!IsDefaultParamsLoaded ()) {
			value = 0.5f;
			SetDefaultParamsLoaded ();
		} else {
			value = GetValue ();
		}
		
		slider.value = value;
	}

	/// <summary>
	/// Muting remembers the current value. Unmuting restores it, or 0.5 if nothing was remembered.
	/// </summary>
	protected virtual void ClickButton () {
		if (GetValue () > 0) {
			previousValue = GetValue ();
			value = 0;
		} else {
			if (previousValue == 0)
				value = 0.5f;
			else
				value = previousValue;
		}

		slider.value = value; 
	}

	/// <summary>
	/// Flushes PlayerPrefs to disk when the component is disabled.
	/// </summary>
	protected virtual void OnDisable () {
		PlayerPrefs.Save ();
	}
}
