using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtMaintenance list model for admin area
    /// </summary>
    public record ElevArtMaintenanceListModel : BasePagedListModel<ElevArtMaintenanceModel>
    {
    }
}
