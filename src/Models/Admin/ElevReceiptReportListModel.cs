using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents an elevator receipt report list model
    /// </summary>
    public record ElevReceiptReportListModel : BasePagedListModel<ElevReceiptReportModel>
    { }
}
