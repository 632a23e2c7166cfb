/// <summary>
/// Five values, AllShips and then one per corner quarter; the default value is AllShips.
/// </summary>
public enum ShipsVisibilityMode {
	AllShips,
	TopLeftQuarter,
	TopRightQuarter,
	BottomLeftQuarter,
	BottomRightQuarter
}
