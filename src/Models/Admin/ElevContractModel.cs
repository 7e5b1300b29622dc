/*
 * Edit model for a contract: its number, dates, approval flags, status, customer and store, and
 * the ids of the chosen quote and article sections (opening, introduction, purpose, value, general
 * condition, copy). Most chosen ids pair with an Available list of SelectListItem that feeds their
 * dropdown. The strings in the Shown only region carry display text. Titles are translated through
 * Locales, one ElevContractLocalizedModel per language.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevContractModel : BaseNopEntityModel,
    ILocalizedModel<ElevContractLocalizedModel>
{
    #region Ctor

    /// <summary>
    /// Creates Locales and nine selection lists empty, so code that enumerates them finds an empty
    /// list rather than null. AvailableSupplies, AvailableInstalls, AvailableWarrenties,
    /// AvailableMaintenances and AvailablePreparationWorks are not created here.
    /// </summary>
    public ElevContractModel()
    {
        Locales = new List<ElevContractLocalizedModel>();
        AvailableQuotes = new List<SelectListItem>();
        AvailableOpenings = new List<SelectListItem>();
        AvailableIntroDuctions = new List<SelectListItem>();
        AvailablePurposeOfContracts = new List<SelectListItem>();
        AvailableContractValues = new List<SelectListItem>();
        AvailableGeneralConditions = new List<SelectListItem>();
        AvailableContractCopies = new List<SelectListItem>();
        AvailableCustomers = new List<SelectListItem>();
        AvailableContractStatuses = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    public string ReturnUrl { get; set; }
    
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Fields.ContractNum")]
    public string ContractNum { get; set; }
    
    public bool ContractAutoNumber { get; set; }
    
    /// <summary>
    /// The two approval flags are independent and both default to false.
    /// </summary>
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
    public bool ApprovedByCustomer { get; set; }
    
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
    public bool ApprovedByOwner { get; set; }
    
    /// <summary>
    /// Nullable, so a contract with no date entered binds as null rather than DateTime.MinValue.
    /// </summary>
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Fields.ElevContractDate")]
    public DateTime? ContractDateUtc { get; set; }
    
    
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Fields.Name")]
    public string Title { get; set; }
    
    /// <summary>
    /// The selection ids below are plain ints, so a missing value leaves 0, not null. Each is
    /// picked from its matching list, for example QuoteId from AvailableQuotes and ElevArtOpeningId
    /// from AvailableOpenings.
    /// </summary>
    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.Fields.QuoteNum")]
    public int QuoteId { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_art_opening")]
    public int ElevArtOpeningId { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.ElevArtIntroduction")]
    public int ElevArtIntroDuctionId { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_art_contract_value")]
    public int ElevArtContractValueId { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_art_purposeofcontract")]
    public int ElevArtPurposeOfContractId { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_art_generalcondition")]
    public int ElevArtGeneralConditionId { get; set; }

    [NopResourceDisplayName(
        "Plugins.FenriNia.Eevator.Admin.elev_art_contract_copy")]
    public int ElevArtContractCopyId { get; set; }

    /// <summary>
    /// Chosen from AvailableCustomers.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
    public int CustomerId { get; set; }

    /// <summary>
    /// Has no display label and no selection list in this model.
    /// </summary>
    public int StoreId { get; set; }

    /// <summary>
    /// One of ElevContractStatus, chosen from AvailableContractStatuses.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Status")]
    public int statusId { get; set; }

    /// <summary>
    /// Set when this contract is a resend of another contract: that contract's id.
    /// </summary>
    public int? extraId { get; set; }

    #endregion

    #region Shown only

    /// <summary>
    /// Display-only text. Nothing in this model links these strings to the ids above, so changing
    /// an id does not update them.
    /// </summary>
    public string NumberContractEl { get; set; }
    public DateTime? CreatedDateUtc { get; set; }
    public string TitleName { get; set; }
    public string StoreName { get; set; }
    public string CustomerName { get; set; }
    public string GeneralCondition { get; set; }
    public string Copy { get; set; }
    public string Value { get; set; }
    public string PorposeContract { get; set; }
    public string Introduction { get; set; }

    #endregion
    
    #region Selections

    public IList<SelectListItem> AvailableQuotes { get; set; }
    
    public IList<SelectListItem> AvailableOpenings { get; set; }

    public IList<SelectListItem> AvailableIntroDuctions { get; set; }
    
    public IList<SelectListItem> AvailablePurposeOfContracts { get; set; }
    
    /// <summary>
    /// AvailableSupplies, AvailableInstalls, AvailableWarrenties, AvailableMaintenances and
    /// AvailablePreparationWorks have no matching id property in this model. They stay null unless
    /// assigned.
    /// </summary>
    public IList<SelectListItem>  AvailableSupplies { get; set; }
    
    public IList<SelectListItem>  AvailableInstalls { get; set; }
    
    public IList<SelectListItem>  AvailableContractValues { get; set; }
    
    public IList<SelectListItem>  AvailableWarrenties { get; set; }
    
    public IList<SelectListItem>  AvailableMaintenances { get; set; }
    
    public IList<SelectListItem>  AvailablePreparationWorks { get; set; }
    
    public IList<SelectListItem>  AvailableGeneralConditions { get; set; }
    
    public IList<SelectListItem>  AvailableContractCopies { get; set; }

    public IList<SelectListItem> AvailableCustomers { get; set; }

    /// <summary>
    /// Items for statusId. The list starts empty, so the status dropdown has no options until a
    /// caller fills it.
    /// </summary>
    public IList<SelectListItem> AvailableContractStatuses { get; set; }
    

    #endregion

    #region Locales
    
    /// <summary>
    /// One entry per language. The constructor starts it empty.
    /// </summary>
    public IList<ElevContractLocalizedModel> Locales { get; set; }

    #endregion
}
