using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a art contract detail localized model
/// </summary>
public record ElevArtContractValueDetailLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// Identifies which language the localized Name and PaymentCondition belong to.
    /// </summary>
    public int LanguageId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value_detail.PaymentCondition")]
    public string PaymentCondition { get; set; }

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
