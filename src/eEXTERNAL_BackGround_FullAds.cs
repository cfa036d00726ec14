/// <summary>
/// Two-value setting held in ExternalInterfaceHandler's public ExternalBackGroundAds field.
/// </summary>
public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}
