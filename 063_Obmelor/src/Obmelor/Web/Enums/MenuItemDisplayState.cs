/*
 * Names the display states a menu item can take, each pinned to a fixed integer.
 */
namespace Obmelor.Web.Enums
{
    public enum MenuItemDisplayState
    {
        Enabled = 0,
        Disabled = 1,
        Hidden = 2,
        ReadOnly = 3,
        CreateOnly = 4,
        EditOnly = 5,
        CreateEditOnly = 6,
        /// <summary>
        /// Despite its name this is 7, so an unset field defaults to Enabled (0), not to none.
        /// </summary>
        none = 7
    }
}
