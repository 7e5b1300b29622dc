/*
 * Paged grid result that carries one page of stop reason rows.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStopResonListModel : BasePagedListModel<ElevStopResonModel>
    {
    }
}
