/// <summary>
/// Screen orientation; Unknow until FacebookManager's first check.
/// </summary>
public enum Orientation {
	Unknow,
	Portrait,
	Landscape
}
