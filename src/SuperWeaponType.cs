/// <summary>
/// Three values in order, Superbomb 0, Homing 1 and Intelligence 2.
/// </summary>
public enum SuperWeaponType {
	Superbomb,
	Homing,
	Intelligence
}
