/// <summary>
/// Surrendered first, then a win and a loss per era.
/// </summary>
public enum GameResult {
	Surrendered,
	AncientWin,
	AncientLose,
	MedievalWin,
	MedievalLose,
	ModernWin,
	ModernLose
}
