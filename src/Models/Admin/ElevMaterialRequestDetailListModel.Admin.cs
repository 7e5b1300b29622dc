using Nop.Web.Framework.Models;
namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaterialRequestDetail list model
/// </summary>
public partial record ElevMaterialRequestDetailListModel : BasePagedListModel<ElevMaterialRequestDetailModel>
{
}
