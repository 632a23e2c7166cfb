/// <summary>
/// Why a connection ended: the opponent left, or a technical problem.
/// </summary>
public enum ConnectionLostReason {
	OpponentLeftGame,
	TechnicalProblem
}
