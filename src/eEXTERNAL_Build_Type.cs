/// <summary>
/// Three-value setting held in ExternalInterfaceHandler's public BuildType field: Free, Premium,
/// Custom.
/// </summary>
public enum eEXTERNAL_Build_Type
{
	Free,
	Premium,
	Custom
}
