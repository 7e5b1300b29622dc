using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevOperationDevice record search model
/// </summary>
public partial record ElevOperationDeviceSearchModel : BaseSearchModel
{
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string SearchOperation { get; set; }
}
