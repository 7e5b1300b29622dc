using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceContractConditions list model
/// </summary>
public partial record ElevMaintenanceContractConditionListModel : BasePagedListModel<ElevMaintenanceContractConditionModel>
{
}
