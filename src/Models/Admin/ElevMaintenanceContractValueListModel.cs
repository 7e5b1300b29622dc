using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a maintenance contract value list model
    /// </summary>
    public record ElevMaintenanceContractValueListModel : BasePagedListModel<ElevMaintenanceContractValueModel>
    {

    }
}
