/*
 * Holds one page of stage detail rows for the admin list grid.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageDetailListModel : BasePagedListModel<ElevStageDetailModel>
    {
    }
}
