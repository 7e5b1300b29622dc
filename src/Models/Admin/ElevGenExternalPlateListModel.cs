using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
///     Represents an external plate list model
/// </summary>
public record ElevGenExternalPlateListModel : BasePagedListModel<ElevGenExternalPlateModel>
{
}
