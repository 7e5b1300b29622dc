using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a elev_art_preparationwork  list model for admin area
    /// </summary>
    public record ElevArtPreparationWorkListModel : BasePagedListModel<ElevArtPreparationWorkModel>
    {
    }
}
