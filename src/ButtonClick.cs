/*
 * Passes a click on this object, or one raised from code through SendClick, to every subscriber of
 * the static click event with an integer id.
 */
using UnityEngine;

public class ButtonClick : MonoBehaviour
{
		public int id;
		
		public delegate void Click(int id);
		
		public static event Click click;
	
		// Use this for initialization
		void Start ()
		{
	
		}
	
		void OnClick ()
		{
				if (click != null) {
						click (id);
				}
		}
	
		public static void SendClick (int _id)
		{
				if (click != null) {
						click (_id);
				}
		}
}
