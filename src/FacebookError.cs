/// <summary>
/// Errors the Facebook actions report through fail, by name.
/// </summary>
public enum FacebookError {
	NoPermission,
	Cancelled
}
