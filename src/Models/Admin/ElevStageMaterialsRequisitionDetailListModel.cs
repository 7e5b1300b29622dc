/*
 * Holds one page of requisition product lines for the admin list grid.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageMaterialsRequisitionDetailListModel : BasePagedListModel<ElevStageMaterialsRequisitionDetailModel>
    {
    }
}
