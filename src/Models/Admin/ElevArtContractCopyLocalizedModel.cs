/*
 * Carries one language's translation of a contract copy's Name, Description and Body; LanguageId
 * picks the language, and ElevArtContractCopyModel holds one such entry per language in its
 * Locales list.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a contract copy localized model
/// </summary>
public record ElevArtContractCopyLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }
    #endregion
}
