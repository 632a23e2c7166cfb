/*
 * At start, moves superWeaponRoot to local (1000, 40, 0) when AppInfo reports difficulty type 2.
 */
using UnityEngine;

public class SuperWeaponViewController : MonoBehaviour {
	public Transform superWeaponRoot;
	
	void Start () {
		
		if(AppInfo.GetDifficultyType () == 2){
			superWeaponRoot.localPosition = new Vector3(1000, 40, 0);
		}
	}
}
