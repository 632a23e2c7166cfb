/*
 * Sets its label once, at start, to the fixed text "-50%".
 */
using UnityEngine;

public class SaleLabel : MonoBehaviour
{
	private void Start()
	{
		GetComponent<UILabel>().text = "-50%";
	}
}
