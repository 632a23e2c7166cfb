using UnityEngine;
using System;

/// <summary>
/// One ship slot of the arrangement scene: whether the era uses it, and the ship (its DraggerChild).
/// </summary>
[Serializable]
public class ShipPosProperties {
	public bool active;
	public GameObject shipObj;
}
