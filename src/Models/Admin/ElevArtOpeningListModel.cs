using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtOpening list model for admin area
    /// </summary>
    public record ElevArtOpeningListModel : BasePagedListModel<ElevArtOpeningModel>
    {
    }
}
