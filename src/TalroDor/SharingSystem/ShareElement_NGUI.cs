/*
 * Wraps the transform of the assigned GameObject and records its starting rotation, position and
 * scale in Awake as defaults.
 */
using UnityEngine;

namespace TalroDor.SharingSystem
{
	public class ShareElement_NGUI : MonoBehaviour {
		#region variables
		//NGUI dependent variables
		public GameObject obj;
		public UIWidget button;

		public UITexture image;
		public UILabel textLabel;

		public Vector2 defaultPosition;
		public Quaternion defaultRotation;
		public Vector2 defaultSize;

		public Vector2 maxSize;
		#endregion

		void Awake()
		{
			// obj must already be assigned, because each property here reads its transform.
			this.defaultRotation = rotation;
			this.defaultPosition = localPosition;
			this.defaultSize = localScale;
		}

		#region properties
		public Quaternion rotation
		{
			get
			{
				// This is the world rotation, while position and scale below are local.
				return this.obj.transform.rotation;
			}
			set
			{
				this.obj.transform.rotation = value;
			}
		}
		
		/// <summary>
		/// Converting to Vector2 drops z when reading, and writing sets z to 0.
		/// </summary>
		public Vector2 localPosition
		{
			get
			{
				return this.obj.transform.localPosition;
			}
			set
			{
				this.obj.transform.localPosition = value;
			}
		}
		
		public Vector2 localScale
		{
			get
			{
				return this.obj.transform.localScale;
			}
			set
			{
				this.obj.transform.localScale = value;
			}
		}
		#endregion
	}
}
