/// <summary>
/// Single or Online play; AppInfo.SetGameMode takes one of these.
/// </summary>
public enum GameMode {
	Single,
	Online
}
