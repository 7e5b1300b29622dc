/*
 * Paged grid response whose rows are stage-stop entries.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevStageStopListModel : BasePagedListModel<ElevStageStopModel>
{
}
