/*
 * Holds one page of stage rows for the admin list grid.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageListModel : BasePagedListModel<ElevStageModel>
    {
    }
}
