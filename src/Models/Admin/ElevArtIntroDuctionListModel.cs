using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev IntroDuction list model
/// </summary>
public partial record ElevArtIntroDuctionListModel : BasePagedListModel<ElevArtIntroDuctionModel>
{
}
