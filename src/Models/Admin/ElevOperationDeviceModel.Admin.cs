/*
 * Backs the admin edit form of an operation device: a Name, a FullDescription, an Active flag, and
 * per-language translations of the name and description in Locales.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevOperationDevice record model
/// </summary>
public partial record ElevOperationDeviceModel : BaseNopEntityModel, ILocalizedModel<ElevOperationDeviceLocalizedModel>
{
    #region Ctor

    public ElevOperationDeviceModel()
    {
        // A new model starts with an empty Locales list, meaning zero translations rather than
        // null, unlike the manufacturer model.
        Locales = new List<ElevOperationDeviceLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    /// <summary>
    /// Whether the device is offered
    /// </summary>
    public bool Active { get; set; }

    /// <summary>
    /// Holds at most what callers add; the constructor adds no entries.
    /// </summary>
    public IList<ElevOperationDeviceLocalizedModel> Locales { get; set; }
    #endregion

}
