// Stand-in for the host's own pages that the plug-in's pages lead to: the access-denied page, the admin menu (the
// sitemap with the plug-in's root node, handed to each admin menu plug-in) and the schedule task list whose
// "run now" runs a task by its type, as the host does.
using System.Net;
using Microsoft.AspNetCore.Mvc;
using Nop.Services.ScheduleTasks;
using Nop.Web.Framework.Menu;

namespace Nop.Web.Host.Controllers
{
    [Area("Admin")]
    public class SecurityController : Controller
    {
        /// <summary>
        /// Answers with plain text in this stub, unlike nopCommerce, which renders its
        /// access-denied view.
        /// </summary>
        public IActionResult AccessDenied(string pageUrl) => Content($"Access denied: {pageUrl}");
    }

    [Area("Admin")]
    public class ScheduleTaskController : Controller
    {
        private readonly IScheduleTaskService _scheduleTaskService;

        public ScheduleTaskController(IScheduleTaskService scheduleTaskService)
        {
            _scheduleTaskService = scheduleTaskService;
        }

        public async Task<IActionResult> List()
        {
            var rows = (await _scheduleTaskService.GetAllTasksAsync(true)).Select(t =>
                $"<tr><td>{WebUtility.HtmlEncode(t.Name)}</td><td>{t.LastSuccessUtc}</td><td><form method=\"post\" action=\"{Url.Action("RunNow", new { id = t.Id })}\"><button>Run now</button></form></td></tr>");
            return Content($"<html><body><h1>Schedule tasks</h1><table>{string.Concat(rows)}</table></body></html>", "text/html");
        }

        [HttpPost]
        public async Task<IActionResult> RunNow(int id)
        {
            var task = await _scheduleTaskService.GetTaskByIdAsync(id);
            if (task == null)
                return NotFound();
            var type = Type.GetType(task.Type) ?? throw new InvalidOperationException($"Schedule task type {task.Type} could not be loaded");
            var instance = (IScheduleTask)ActivatorUtilities.CreateInstance(HttpContext.RequestServices, type);
            task.LastStartUtc = DateTime.UtcNow;
            // In this stub an exception from the task escapes and the times are not saved, unlike
            // nopCommerce, which catches it and shows an error notification.
            await instance.ExecuteAsync();
            task.LastEndUtc = task.LastSuccessUtc = DateTime.UtcNow;
            await _scheduleTaskService.UpdateTaskAsync(task);
            return RedirectToAction("List");
        }
    }
}

namespace Nop.Web.Host.Controllers
{
    [Area("Admin")]
    public class MenuController : Controller
    {
        private readonly PluginHost _host;

        public MenuController(PluginHost host)
        {
            _host = host;
        }

        private static SiteMapNode Node(string systemName, params SiteMapNode[] children)
        {
            var node = new SiteMapNode { SystemName = systemName, Title = systemName, Visible = true };
            foreach (var child in children)
                node.ChildNodes.Add(child);
            return node;
        }

        public async Task<IActionResult> Index()
        {
            var root = Node("Home", Node("Eevator",
                Node("System Settings"), Node("Customers", Node("Support"), Node("Contracts")), Node("Time-Off Management"),
                Node("Sales", Node("Quote Management"), Node("Install Contract"), Node("Maintenance Contract")),
                Node("Purchase Order Management", Node("Suppliers")), Node("Configuration")));
            var plugin = (IAdminMenuPlugin)_host.CreatePlugin(HttpContext.RequestServices);
            await plugin.ManageSiteMapAsync(root);

            string Render(SiteMapNode node)
            {
                var title = WebUtility.HtmlEncode(node.Title);
                var link = node.ControllerName == null ? title
                    : $"<a href=\"{Url.Action(node.ActionName, node.ControllerName, node.RouteValues)}\">{title}</a>";
                var children = node.ChildNodes.Count == 0 ? string.Empty : $"<ul>{string.Concat(node.ChildNodes.Select(Render))}</ul>";
                return $"<li data-system-name=\"{WebUtility.HtmlEncode(node.SystemName)}\">{link}{children}</li>";
            }

            return Content($"<html><body><h1>Administration</h1><ul>{Render(root)}</ul></body></html>", "text/html");
        }
    }
}

namespace Nop.Web.Host.Controllers
{
    /// <summary>The host's plug-in list actions: update (from a version) and uninstall.</summary>
    [Area("Admin")]
    public class PluginController : Controller
    {
        private readonly PluginHost _host;

        public PluginController(PluginHost host)
        {
            _host = host;
        }

        [HttpPost]
        public async Task<IActionResult> Update(string currentVersion, string targetVersion)
        {
            await _host.CreatePlugin(HttpContext.RequestServices).UpdateAsync(currentVersion, targetVersion);
            return Content("updated");
        }

        [HttpPost]
        public async Task<IActionResult> Uninstall()
        {
            await _host.CreatePlugin(HttpContext.RequestServices).UninstallAsync();
            return Content("uninstalled");
        }
    }
}
