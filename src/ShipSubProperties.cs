using UnityEngine;
using System;

/// <summary>
/// Highlight colours of a ship placement: right for a valid place, wrong for a touching one.
/// </summary>
[Serializable]
public class ShipSubProperties {
	public Color rightColor;
	public Color wrongColor;
}
