/// <summary>
/// Marks the items GUIItemsManager.Init moves in; the body adds nothing to MenuItemAnim.
/// </summary>
public class MenuItemEntryAnim : MenuItemAnim
{
}
