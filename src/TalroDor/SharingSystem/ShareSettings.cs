namespace TalroDor.SharingSystem
{
	[System.Serializable]
	public class ShareSettings
	{
		/// <summary>
		/// The share element's current state, kept by VSSHARE_NGUI.
		/// </summary>
		public ButtonShareState state = ButtonShareState.isClosed;

		/// <summary>
		/// When a kept screenshot is found on Start, the share element also zooms to its icon.
		/// </summary>
		public bool showButtonShareWhenSceneRestartIfScreenshotAvailable;
	}
}
