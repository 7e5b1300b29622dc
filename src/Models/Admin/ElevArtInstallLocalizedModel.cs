/*
 * Per-language copy of an installation record's name, description and body text, tied to one
 * language by LanguageId.
 */
using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevator Install localized model
/// </summary>
public partial record ElevArtInstallLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    /// <summary>
    /// Body is kept per language alongside the shorter name and description.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }

    #endregion
}
