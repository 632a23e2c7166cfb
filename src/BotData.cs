/// <summary>
/// What the offline opponent (the bot) keeps between scenes.
/// </summary>
public static class BotData {
	public static string lastName;
}
