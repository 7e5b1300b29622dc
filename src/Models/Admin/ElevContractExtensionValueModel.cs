/*
 * Edit model for a contract extension value: name, description, tax figures and the amount in
 * words, plus the corporate and contract extension it belongs to. It also holds per-language
 * Locales and a nested search model for the value's installments grid. The constructor creates
 * only Locales. The two selection lists and the installments search model stay null until a caller
 * assigns them.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractExtensionValueModel : BaseNopEntityModel,
    ILocalizedModel<ElevContractExtensionValueLocalizedModel>
{
    #region Ctor

    public ElevContractExtensionValueModel()
    {
        Locales = new List<ElevContractExtensionValueLocalizedModel>();
    }

    #endregion

    #region Properties

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Name")]
    public string Name { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Description")]
    public string Description { get; set; }
    
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Common.SumWithoutTax")]
    public decimal SumWithoutTax { get; set; }

    /// <summary>
    /// SumWithoutTax, TotalWithTax and Tax are separate decimals, and nothing in this model
    /// computes one from the others.
    /// </summary>
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Common.TotalWithTax")]
    public decimal TotalWithTax { get; set; }
    
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Common.Tax")]
    public decimal Tax { get; set; }

    /// <summary>
    /// The amount in words is free text kept beside the numeric totals, and it is also translated
    /// per language in Locales.
    /// </summary>
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Common.TotalWithTaxWritten")]
    public string WrittenPrice { get; set; }
    
    /// <summary>
    /// Both ids are plain ints, so a missing value leaves 0. They are chosen from
    /// AvailableCorporations and AvailableElevContractExtensions.
    /// </summary>
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Assay.CorporateId")]
    public int CorporateId { get; set; }
    
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_contract_extension")]
    public int ContractExtensionId { get; set; }

    #endregion

    #region Selections

    public IList<SelectListItem> AvailableElevContractExtensions { get; set; }
    
    public IList<SelectListItem> AvailableCorporations { get; set; }

    #endregion


    #region Locales

    public IList<ElevContractExtensionValueLocalizedModel> Locales { get; set; }

    /// <summary>
    /// Holds the paging and the ElevContractExtensionValueId filter for the installments grid shown
    /// with this value. It is null unless assigned.
    /// </summary>
    public ElevContractExtensionValueInstallmentsSearchModel ElevContractExtensionValueInstallmentsSearchModel { get; set; }

    #endregion
}
