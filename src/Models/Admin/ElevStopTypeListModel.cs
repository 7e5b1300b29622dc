/*
 * Paged grid result that carries one page of stop type rows.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStopTypeListModel : BasePagedListModel<ElevStopTypeModel>
    {
    }
}
