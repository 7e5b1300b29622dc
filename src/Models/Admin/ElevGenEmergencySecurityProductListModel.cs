using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
///     Represents a product list model
/// </summary>
public record ElevGenEmergencySecurityProductListModel : BasePagedListModel<ElevGenEmergencySecurityProductModel>
{
}
