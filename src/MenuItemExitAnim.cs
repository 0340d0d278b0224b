/// <summary>
/// Marks the items GUIItemsManager.BeginExit moves out; the body adds nothing to MenuItemAnim.
/// </summary>
public class MenuItemExitAnim : MenuItemAnim
{
}
