// Stand-in for the host's own pages that the plug-in's pages lead to: the access-denied page and the admin home.
using Microsoft.AspNetCore.Mvc;

namespace Nop.Web.Host.Controllers
{
    [Area("Admin")]
    public class SecurityController : Controller
    {
        public IActionResult AccessDenied(string pageUrl) => Content($"Access denied: {pageUrl}");
    }
}
