/// <summary>
/// Two-value choice between Left and Right, named as sensor types.
/// </summary>
public enum eSensorType
{
	Left,
	Right
}
