/*
 * Per-language copy of a general condition's name, short description and full description, tied to
 * one language through LanguageId.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevart generalcondition localized model
/// </summary>
public partial record ElevArtGeneralConditionLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Set on each entry so the saved text is matched to its language.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string FullDescription { get; set; }

    #endregion
}
