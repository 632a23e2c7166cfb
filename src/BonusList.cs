using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The shop's catalogue of super-weapon packs: for each weapon and era (1-3) the gold price, the
/// number of charges a pack adds and its icon. The icons are blank placeholders.
/// </summary>
public class BonusList : MonoBehaviour {

	[Serializable]
	public class Bonus {
		public SuperWeaponType weaponType;
		public int epochId;
		public int price;
		public int amount;
		public Texture icon;

		public Bonus(SuperWeaponType weaponType, int epochId, int price, int amount) {
			this.weaponType = weaponType;
			this.epochId = epochId;
			this.price = price;
			this.amount = amount;
			this.icon = new Texture2D(128, 128);
		}
	}

	public List<Bonus> bonuses = new List<Bonus>() {
		new Bonus(SuperWeaponType.Superbomb, 1, 50, 3),
		new Bonus(SuperWeaponType.Homing, 1, 40, 3),
		new Bonus(SuperWeaponType.Intelligence, 1, 30, 3),
		new Bonus(SuperWeaponType.Superbomb, 2, 100, 3),
		new Bonus(SuperWeaponType.Homing, 2, 80, 3),
		new Bonus(SuperWeaponType.Intelligence, 2, 60, 3),
		new Bonus(SuperWeaponType.Superbomb, 3, 150, 3),
		new Bonus(SuperWeaponType.Homing, 3, 120, 3),
		new Bonus(SuperWeaponType.Intelligence, 3, 90, 3)
	};

	public Bonus GetBonusById(SuperWeaponType weaponType, int epochId) {
		return bonuses.Find(b => b.weaponType == weaponType && b.epochId == epochId);
	}
}
