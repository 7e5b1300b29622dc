/*
 * Holds one page of stage materials requisitions for the admin list grid.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageMaterialsRequisitionListModel : BasePagedListModel<ElevStageMaterialsRequisitionModel>
    {

    }
}
