/// <summary>
/// Kind of purchase button: Normal buys at once, Christmas shows the Christmas offer first.
/// </summary>
public enum typeButton {
	Normal,
	Christmas
}
