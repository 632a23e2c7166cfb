/*
 * Holds references to a Snowing component and an image; Start does nothing.
 */
using UnityEngine;

public class CristmasCatAlert : MonoBehaviour
{
	public Snowing christmasLighting;

	public GameObject christmasRemoveAdsImage;

	private void Start()
	{
	}
}
