/*
 * Spawns snowflake prefabs as children of this object. StartSnowing scatters 40 at random heights,
 * then a coroutine adds a batch at upBorder's height every 0.4–0.6 s. StopSnowing clears the flag,
 * destroys children tagged "snow" and stops the coroutines. Each flake gets a random scale, x
 * position, sideways force and spin, plus the borders SnowItem uses to remove it.
 */
using System.Collections;
using UnityEngine;

public class Snowing : MonoBehaviour
{
	public GameObject snowPrefab;

	public GameObject upBorder;

	public GameObject downBorder;

	private int countSnow = 40;

	private bool canCreateSnow = true;

	private void Start()
	{
	}

	private void CreateSnowing()
	{
		for (int i = 0; i < countSnow; i++)
		{
			// Integer Random.Range excludes its maximum, e.g. a height of 1080 gives −540 to 539.
			GenerateSnowElements(Random.Range(-Screen.height / 2, Screen.height / 2));
		}
		StartCoroutine(IE_CreateSnowing());
	}

	private IEnumerator IE_CreateSnowing()
	{
		yield return new WaitForSeconds(Random.Range(0.4f, 0.6f));
		if (canCreateSnow)
		{
			// Random.Range is drawn again on each check: the first three flakes always spawn, a
			// fourth with chance 2/3, and after it a fifth with chance 1/3.
			for (int i = 0; i < Random.Range(3, 6); i++)
			{
				GenerateSnowElements(upBorder.transform.localPosition.y);
			}
			StartCoroutine(IE_CreateSnowing());
		}
	}

	private void GenerateSnowElements(float yPosition)
	{
		GameObject snow = Object.Instantiate(snowPrefab, Vector2.one, Quaternion.identity);
		snow.transform.parent = base.transform;
		float scale = Random.Range(0.3f, 1f);
		snow.transform.localScale = new Vector2(scale, scale);
		// Both arguments are ints, so x is an integer from −width to width − 1, a span twice the
		// screen width.
		snow.transform.localPosition = new Vector2(Random.Range(-Screen.width, Screen.width), yPosition);
		snow.GetComponent<SnowItem>().downBorder = downBorder;
		snow.GetComponent<SnowItem>().upBorder = upBorder;
		// The prefab must carry SnowItem and ConstantForce, or these GetComponent calls return
		// null.
		snow.GetComponent<ConstantForce>().relativeForce = new Vector2(Random.Range(-1.5f, 1.5f), 0f);
		snow.GetComponent<ConstantForce>().relativeTorque = new Vector3(0f, 0f, Random.Range(-0.2f, 0.2f));
	}

	public void StartSnowing()
	{
		canCreateSnow = true;
		CreateSnowing();
	}

	public void StopSnowing()
	{
		// Clearing the flag and stopping the coroutines end the spawn loop now, so a StartSnowing
		// right after runs a single new loop.
		canCreateSnow = false;
		// Destroy takes effect at the end of the frame, so childCount and the indices stay stable
		// during the loop.
		for (int i = 0; i < base.transform.childCount; i++)
		{
			if (base.transform.GetChild(i).tag == "snow")
			{
				Object.Destroy(base.transform.GetChild(i).gameObject);
			}
		}
		StopAllCoroutines();
	}
}
