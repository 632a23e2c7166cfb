/// <summary>
/// The game's scenes in order; AppInfo.LoadScene takes one of these.
/// </summary>
public enum Scenes {
	Menu,
	NetLoader,
	ShipsArrangement,
	Game,
	Result
}
