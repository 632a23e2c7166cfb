/*
 * Writes the localized continue caption each time the object is enabled, not only once.
 */
using UnityEngine;

public class ContinueText : MonoBehaviour 
{

	void OnEnable () 
	{
		GetComponent<UILabel>().text = Words.contin;
	}
}
