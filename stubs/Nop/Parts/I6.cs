// Stands in for the host platform: members that the contract article templates (issue 6) call, written from how
// they are called.
namespace Nop.Services.Helpers
{
    public partial interface IDateTimeHelper
    {
        Task<TimeZoneInfo> GetCurrentTimeZoneAsync();
        DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone);
    }

    public partial class DateTimeHelper
    {
        /// <summary>The current user's time zone: the stand-in's users all keep UTC time.</summary>
        public Task<TimeZoneInfo> GetCurrentTimeZoneAsync() => Task.FromResult(TimeZoneInfo.Utc);

        /// <summary>A time in the given zone as UTC.</summary>
        public DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone) =>
            TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), sourceTimeZone);
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController
    {
        /// <summary>Keeps the posted "selected-tab-name" for the next request, so the page opens on the same tab.</summary>
        protected virtual Task SaveSelectedTabNameAsync(string tabName = "", bool persistForTheNextRequest = true)
        {
            if (string.IsNullOrEmpty(tabName) && Request.HasFormContentType)
                tabName = Request.Form["selected-tab-name"];
            if (!string.IsNullOrEmpty(tabName) && persistForTheNextRequest)
                TempData["nop.selected-tab-name"] = tabName;
            return Task.CompletedTask;
        }
    }
}

namespace Nop.Web.Framework.Mvc
{
    /// <summary>A JSON reply with a null body: the grid's delete call only needs a successful answer.</summary>
    public partial class NullJsonResult : Microsoft.AspNetCore.Mvc.JsonResult
    {
        public NullJsonResult() : base(null) { }
    }
}

namespace Nop.Services.Security
{
    public static partial class StandardPermissionProvider
    {
        public static Nop.Core.Domain.Security.PermissionRecord ManageStates => Record("ManageStates", "Configuration");
    }
}

namespace Nop.Web.Areas.Admin.Models.Stores
{
    /// <summary>The host's admin store model: the plug-in's article forms import its namespace.</summary>
    public partial record StoreModel : Nop.Web.Framework.Models.BaseNopEntityModel
    {
        public string Name { get; set; }
    }
}
