using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev status report changed item list model
/// </summary>
public record ElevStatusReportChangedItemListModel : BasePagedListModel<ElevStatusReportChangedItemModel>
{
}
