using UnityEngine;

/// <summary>
/// Marks a star of the rate-us window with its number, 1 to 5.
/// </summary>
public class RateUsStarId : MonoBehaviour {
	public int starId;
}
