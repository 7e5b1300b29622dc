using Nop.Web.Framework.Models;
namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev list model
/// </summary>
public record ElevMaintenanceCardListModel : BasePagedListModel<ElevMaintenanceCardModel>
{
}
