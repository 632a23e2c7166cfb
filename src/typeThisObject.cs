/// <summary>
/// Two values, panel 0 and button 1; the default value is panel.
/// </summary>
public enum typeThisObject {
	panel,
	button
}
