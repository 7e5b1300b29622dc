using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceCardVisitss list model
/// </summary>
public partial record ElevMaintenanceCardVisitsListModel : BasePagedListModel<ElevMaintenanceCardVisitsModel>
{
}
