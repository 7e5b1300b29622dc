/*
 * Holds one language's copy of an external plate's texts: Name, Description, Type, MainStop and
 * OtherStops. These are the same string fields as ElevGenExternalPlateModel, without the product
 * data.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenExternalPlateLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Language these texts belong to; the plate model's Locales keeps one entry per language.
    /// </summary>
    public int LanguageId { get; set; }

    #region Ctor

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate.Type")]
    public string Type { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate.MainStop")]
    public string MainStop { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate.OtherStops")]
    public string OtherStops { get; set; }

    #endregion
}
