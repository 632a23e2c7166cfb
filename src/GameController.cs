/// <summary>
/// Game-wide flags.
/// </summary>
public class GameController {
	public static bool isOpenAchievmentWindow;
}
