using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevMaterialRequest record list model
/// </summary>
public partial record ElevMaterialRequestListModel : BasePagedListModel<ElevMaterialRequestModel>
{
}
