using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceContracts list model
/// </summary>
public partial record ElevMaintenanceContractListModel : BasePagedListModel<ElevMaintenanceContractModel>
{
}
