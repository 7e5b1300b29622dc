/*
 * Holds one language's translated Name and FullDescription for a manufacturer record, so the edit
 * form can carry one such entry per language.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevManufactureOf record localized model
/// </summary>
public partial record ElevManufactureOfLocalizedModel : ILocalizedLocaleModel
{
    /// <summary>
    /// Ties this entry's texts to a language, as ILocalizedLocaleModel requires.
    /// </summary>
    public int LanguageId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    /// <summary>
    /// Labelled with the shared Description resource key.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }
}
