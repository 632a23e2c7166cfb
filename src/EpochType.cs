/// <summary>
/// The three eras, in order: Antique, Medieval, Modern.
/// </summary>
public enum EpochType {
	Antique,
	Medieval,
	Modern
}
