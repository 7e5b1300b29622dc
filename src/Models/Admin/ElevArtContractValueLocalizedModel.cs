using Nop.Web.Framework;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev artefact localized model
/// </summary>
public partial record ElevArtContractValueLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Language the Name, Description and Body values of this entry belong to; nopCommerce stores
    /// one localized value per language and property.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }

    /// <summary>
    /// Physical path of the uploaded PDF of this language ("noPath" when none)
    /// </summary>
    public string paths { get; set; }

    /// <summary>
    /// Physical path of the uploaded signed PDF of this language ("noSignedPath" when none)
    /// </summary>
    public string singedPaths { get; set; }

    #endregion
}
