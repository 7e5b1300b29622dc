using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev type product list model
/// </summary>
public record ElevStageTypeProductListModel : BasePagedListModel<ProductElevStageTypeModel>
{
}
