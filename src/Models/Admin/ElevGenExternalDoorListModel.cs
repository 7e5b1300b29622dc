using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
///     Represents an external door list model
/// </summary>
public record ElevGenExternalDoorListModel : BasePagedListModel<ElevGenExternalDoorModel>
{
}
