/*
 * Holds one language's copy of an external door's Name, Description and BuildOf texts, the
 * translatable subset of ElevGenExternalDoorModel.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevGenExternalDoorLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Language these texts belong to; one entry per language.
    /// </summary>
    public int LanguageId { get; set; }

    #region Ctor

    #endregion

    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_door.BuildOf")]
    public string BuildOf { get; set; }

    #endregion
}
