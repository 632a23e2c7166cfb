/*
 * Raises the static click event with this object's _id when clicked. SendClick raises the same
 * event from code with id 0.
 */
using UnityEngine;

public class HarbourClick : MonoBehaviour
{
		public int _id;

		public delegate void Click(int id);

		public static event Click click;

		// Use this for initialization
		void Start ()
		{

		}

		void OnClick ()
		{
				if (click != null) {
						click (_id);
				}
		}

		public static void SendClick ()
		{
				if (click != null) {
						click (0);
				}
		}

}
