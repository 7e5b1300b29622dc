/*
 * Holds the admin form data for one machine type: its name, description and linked product id and
 * name, plus per-language copies of name and description. The outer record carries the entity Id
 * from BaseNopEntityModel. Its Locales list holds one ElevMachineTypeLocalizedModel per language,
 * each tied to a language by LanguageId.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev's model
/// </summary>
public record ElevMachineTypeModel : BaseNopEntityModel, ILocalizedModel<ElevMachineTypeLocalizedModel>
{
    #region Ctor

    public ElevMachineTypeModel()
    {
        // Starts Locales as an empty list so code can add or loop over locale entries without a
        // null check; the constructor runs before any object initializer, so a caller can still
        // replace the list.
        Locales = new List<ElevMachineTypeLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductNumber")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductName")]
    public string ProductName { get; set; } = null!;
    public IList<ElevMachineTypeLocalizedModel> Locales { get; set; }

    #endregion
}

public record ElevMachineTypeLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; } = null!;

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; } = null!;

    #endregion
}
