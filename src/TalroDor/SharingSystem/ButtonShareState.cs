namespace TalroDor.SharingSystem
{
	/// <summary>
	/// The share element's state: hidden, shown as an icon, or opened as the share window.
	/// </summary>
	public enum ButtonShareState
	{
		isClosed,
		isIcon,
		isShareWindows
	}
}
