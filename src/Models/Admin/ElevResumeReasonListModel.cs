/*
 * Paged list of resume reason models, with paging data from BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevResumeReasonListModel : BasePagedListModel<ElevResumeReasonModel>
    {
    }
}
