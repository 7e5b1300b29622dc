/*
 * Holds one language's translated Name and FullDescription for an operation device, paired to a
 * language by LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevOperationDevice record localized model
/// </summary>
public partial record ElevOperationDeviceLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }
    /// <summary>
    /// Uses the same shared Description label as the device model's default text.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

}
