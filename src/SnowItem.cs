/*
 * Removes a snowflake once its local y drops below downBorder's, or after 15 seconds, whichever
 * comes first.
 */
using UnityEngine;

public class SnowItem : MonoBehaviour
{
	public GameObject upBorder;

	public GameObject downBorder;

	private void Start()
	{
		Object.Destroy(base.gameObject, 15f);
	}

	private void Update()
	{
		Vector3 position = base.transform.localPosition;
		if (position.y < downBorder.transform.localPosition.y)
		{
			Object.Destroy(base.gameObject);
		}
	}
}
