using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevOperationDevice record list model
/// </summary>
public partial record ElevOperationDeviceListModel : BasePagedListModel<ElevOperationDeviceModel>
{
}
