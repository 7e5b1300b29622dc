using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a art contract detail list model
/// </summary>
public record ElevArtContractValueDetailListModel : BasePagedListModel<ElevArtContractValueDetailModel>
{
}
