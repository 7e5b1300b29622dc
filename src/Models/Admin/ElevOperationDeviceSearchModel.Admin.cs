using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevOperationDevice record search model
/// </summary>
public partial record ElevOperationDeviceSearchModel : BaseSearchModel
{
}
