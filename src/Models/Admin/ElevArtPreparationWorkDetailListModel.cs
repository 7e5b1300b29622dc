using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtPreparationWorkDetail list model for admin area
    /// </summary>
    public record ElevArtPreparationWorkDetailListModel : BasePagedListModel<ElevArtPreparationWorkDetailModel>
    {
    }
}
