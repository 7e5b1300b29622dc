using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Mvc.Routing;
using Nop.Web.Infrastructure;

namespace Nop.Plugin.FenriNia.Eevator.Infrastructure
{
    /// <summary>
    /// Represents plugin route provider
    /// </summary>
    public class RouteProvider : BaseRouteProvider, IRouteProvider
    {
        /// <summary>
        /// Register routes
        /// </summary>
        /// <param name="endpointRouteBuilder">Route builder</param>
        public void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder)
        {
            // The returned string is used both as the URL template and as the controller value. It
            // must therefore be a plain controller name with a List action, for example "X"
            // routing to XController.List.
            var pattern = (new SupportRequestMenuService()).GetRouteMenu();
            endpointRouteBuilder.MapControllerRoute("Plugin.FenriNia.Eevator",
                 pattern,
                 new { controller = pattern, action = "List" });
        }

        /// <summary>
        /// Gets a priority of route provider
        /// </summary>
        public int Priority => 0;
    }
}
