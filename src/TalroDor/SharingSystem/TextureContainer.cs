using UnityEngine;

namespace TalroDor.SharingSystem
{
	/// <summary>
	/// Holds the last screenshot on the "__screenshot__" object, which is kept across scene loads.
	/// </summary>
	public class TextureContainer : MonoBehaviour
	{
		public Texture2D texture;
	}
}
