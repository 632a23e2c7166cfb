/*
 * Shows the price view exactly while IsLock is set, switching it on every assignment.
 */
using UnityEngine;

public class AgeView : MonoBehaviour
{
	public GameObject priceView;
	public UILabel price;

	private bool isLock;

	public bool IsLock
	{
		get
		{return this.isLock;}
		set
		{
			this.isLock = value;
			this.priceView.SetActive(this.isLock);
		}
	}
}
