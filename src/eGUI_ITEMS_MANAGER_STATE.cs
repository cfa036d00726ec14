/// <summary>
/// States of a screen, from its entry animation to its removal.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting,
	Gone
}
