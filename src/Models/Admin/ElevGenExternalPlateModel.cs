/*
 * Carries one external plate between the admin views and the plugin. It holds the default-language
 * texts, the linked product's id and name, and per-language copies in Locales. Type, MainStop and
 * OtherStops are free text, so no option lists are needed.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenExternalPlateModel : BaseNopEntityModel, ILocalizedModel<ElevGenExternalPlateLocalizedModel>
{
    #region Ctor

    public ElevGenExternalPlateModel()
    {
        // Empty rather than null, so code looping over Locales works before any language is added.
        Locales = new List<ElevGenExternalPlateLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// ProductName is set separately; nothing in this model derives it from this id.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductNumber")]
    public int ProductId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductName")]
    public string ProductName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate.Type")]
    public string Type { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate.MainStop")]
    public string MainStop { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate.OtherStops")]
    public string OtherStops { get; set; }

    public IList<ElevGenExternalPlateLocalizedModel> Locales { get; set; }

    #endregion
}
