using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents an elevator receipt report pledge list model
    /// </summary>
    public record ElevReceiptReportPledgeListModel : BasePagedListModel<ElevReceiptReportPledgeModel>
    { }
}
