/// <summary>
/// Four colour modes: Menu, then Ancient, Medieval and Modern.
/// </summary>
public enum ColorMode {
	Menu,
	Ancient,
	Medieval,
	Modern
}
