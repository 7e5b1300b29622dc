/*
 * Pages ElevStageResumeModel rows for an admin grid through BasePagedListModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageResumeListModel : BasePagedListModel<ElevStageResumeModel>
    {
    }
}
