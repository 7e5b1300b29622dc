using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a art contract list model
/// </summary>
public record ElevArtContractValueListModel : BasePagedListModel<ElevArtContractValueModel>
{
}
