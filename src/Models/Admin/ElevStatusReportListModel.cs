/*
 * Paged grid result that carries one page of status report rows.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStatusReportListModel : BasePagedListModel<ElevStatusReportModel>
    {
    }
}
