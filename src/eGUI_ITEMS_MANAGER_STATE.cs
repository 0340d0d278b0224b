/// <summary>
/// Entering becomes Settled once the entry animations end; BeginExit sets Exiting.
/// </summary>
public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled,
	Exiting
}
