namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Gives the route provider the support requests menu item
    /// </summary>
    public class SupportRequestMenuService
    {
        /// <summary>
        /// Gets the controller name of the support requests menu item
        /// </summary>
        public string GetRouteMenu()
        {
            return EevatorDefaults.SupportRequestsAdminMenuItemSystemName;
        }
    }
}
