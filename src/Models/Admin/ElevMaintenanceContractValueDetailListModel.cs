using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a maintenance contract value detail list model
    /// </summary>
    public record ElevMaintenanceContractValueDetailListModel : BasePagedListModel<ElevMaintenanceContractValueDetailModel>
    {

    }
}
