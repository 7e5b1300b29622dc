using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a OperationMethod search model
/// </summary>
public partial record ElevOperationMethodSearchModel : BaseSearchModel
{
}
