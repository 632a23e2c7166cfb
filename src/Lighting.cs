/*
 * Blinks two rows of sprites: every 0.2 s on the left and every 0.24 s on the right, a row hides
 * all its sprites and then lights either indices 1 and 3 or the even ones. The different periods
 * make the two rows drift out of sync.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lighting : MonoBehaviour
{
	public List<UI2DSprite> leftLight;

	public List<UI2DSprite> rightLight;

	private int leftCount;

	private int rightCount;

	private void Start()
	{
		StartCoroutine(IE_AnimationLighting());
		StartCoroutine(IE_AnimationLighting_Right());
	}

	private IEnumerator IE_AnimationLighting_Right()
	{
		yield return new WaitForSeconds(0.24f);
		for (int i = 0; i < rightLight.Count; i++)
		{
			rightLight[i].color = new Color(1f, 1f, 1f, 0f);
		}
		// rightCount flips between 0 and 1 each tick: at 0 it lights 1 and 3, otherwise 0 and 2,
		// so rightLight needs at least four entries.
		if (rightCount == 0)
		{
			rightCount = 1;
			rightLight[1].color = new Color(1f, 1f, 1f, 1f);
			rightLight[3].color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			rightLight[0].color = new Color(1f, 1f, 1f, 1f);
			rightLight[2].color = new Color(1f, 1f, 1f, 1f);
			rightCount = 0;
		}
		StartCoroutine(IE_AnimationLighting_Right());
	}

	private IEnumerator IE_AnimationLighting()
	{
		yield return new WaitForSeconds(0.2f);
		for (int i = 0; i < leftLight.Count; i++)
		{
			leftLight[i].color = new Color(1f, 1f, 1f, 0f);
		}
		if (leftCount == 0)
		{
			leftCount = 1;
			leftLight[1].color = new Color(1f, 1f, 1f, 1f);
			leftLight[3].color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			// The left row also lights index 4, so leftLight needs at least five entries.
			leftLight[0].color = new Color(1f, 1f, 1f, 1f);
			leftLight[2].color = new Color(1f, 1f, 1f, 1f);
			leftLight[4].color = new Color(1f, 1f, 1f, 1f);
			leftCount = 0;
		}
		// Restarting itself keeps the blinking going until the GameObject is deactivated or
		// destroyed.
		StartCoroutine(IE_AnimationLighting());
	}
}
