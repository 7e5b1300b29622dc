using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtIntroDuction search model for admin
    /// </summary>
    public record ElevArtIntroDuctionSearchModel : BaseSearchModel
    {
    }
}
