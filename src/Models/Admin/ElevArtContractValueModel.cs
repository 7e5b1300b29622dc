/*
 * Holds a contract value for the admin edit form: name, description and body text, a DefaultRecord
 * flag, the sum without tax, the tax, the total with tax, the price written out, and the chosen
 * corporation. Locales carries per-language translations, and the nested detail search model lets
 * the same page host the grid of this contract value's payment detail lines.
 */
using System.Collections.Generic;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a art contract model
/// </summary>
public record ElevArtContractValueModel : BaseNopEntityModel, ILocalizedModel<ElevArtContractValueLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Locales start empty (a post without locale entries saves none); the other lists and child
    /// models are not created here, so they stay null until filled in.
    /// </summary>
    public ElevArtContractValueModel()
    {
        Locales = new List<ElevArtContractValueLocalizedModel>();
    }
    #endregion
    #region Properties

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.DescriptionWithKeyWords")]
    public string Description { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Body")]
    public string Body { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.DefaultRecord")]
    public bool DefaultRecord { get; set; }

    /// <summary>
    /// The three amounts are plain bound values; nothing here derives TotalWithTax from
    /// SumWithoutTax and Tax, so they hold whatever the form or the caller sets.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value.SumWithoutTax")]
    public decimal SumWithoutTax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value.TotalWithTax")]
    public decimal TotalWithTax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value.Tax")]
    public decimal Tax { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value.WrittenPrice")]
    public string WrittenPrice { get; set; }

    /// <summary>
    /// Value picked from AvailableCorporations.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.CorporateId")]
    public int CorporateId { get; set; }

    public IList<SelectListItem> AvailableCorporations { get; set; }
    #endregion

    #region Nested classes
    public IList<ElevArtContractValueLocalizedModel> Locales { get; set; }
    #endregion

    #region Child models
    /// <summary>
    /// Filter and paging state for the grid of detail lines shown with this contract value.
    /// </summary>
    public ElevArtContractValueDetailSearchModel ElevArtContractValueDetailSearchModel { get; set; }
    #endregion
}
