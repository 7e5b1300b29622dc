using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents OperationMethod list model
/// </summary>
public partial record ElevOperationMethodListModel : BasePagedListModel<ElevOperationMethodModel>
{
}
