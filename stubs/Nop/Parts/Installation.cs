// Stands in for the host platform: members that the installation areas (stages, requisitions, material requests,
// additional work) call, written from how they are called.
using LinqToDB;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Vendors;
using Nop.Core.Infrastructure;
using Nop.Data;

namespace Nop.Services.Messages
{
    public partial interface INotificationService
    {
        void ErrorNotification(Exception exception, bool logException = true);
    }

    public partial class NotificationService
    {
        /// <summary>The older, synchronous form: logs the exception and shows its message.</summary>
        public void ErrorNotification(Exception exception, bool logException = true) =>
            ErrorNotificationAsync(exception, logException).GetAwaiter().GetResult();
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController
    {
        /// <summary>Keeps the posted "selected-tab-name" for the next request, as the host's edit pages do.</summary>
    }
}

namespace Nop.Web.Framework.Kendoui
{
    /// <summary>The older grid answer: here only its error text is set.</summary>
    public partial class DataSourceResult
    {
        public object Errors { get; set; }
    }
}
