using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev stage type list model
/// </summary>
public record ElevStageTypeListModel : BasePagedListModel<ElevStageTypeModel>
{
}
