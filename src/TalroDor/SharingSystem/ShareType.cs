namespace TalroDor.SharingSystem
{
	/// <summary>
	/// Where a screenshot or text is shared: Native opens the system chooser, the others name the app.
	/// </summary>
	public enum ShareType
	{
		Native,
		Facebook,
		Twitter,
		Whatsapp,
		Instagram
	}
}
