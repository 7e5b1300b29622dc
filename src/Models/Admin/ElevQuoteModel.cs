/*
 * Backs the admin create and edit form for an elevator quote. Scalar fields hold the quote's own
 * values. Each int ...Id field is the selected option of a dropdown whose choices sit in the
 * matching Available... list of SelectListItem, and Status is picked the same way from
 * AvailableStatuses. Title, HeaderTitle and Header also appear per language in Locales through
 * ElevQuoteLocalizedModel. The constructor gives Locales and every Available... list an empty
 * instance, so views can enumerate them without null checks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an Quote model
/// </summary>
public partial record ElevQuoteModel : BaseNopEntityModel, ILocalizedModel<ElevQuoteLocalizedModel>
{
    #region Ctor

    public ElevQuoteModel()
    {
        Locales = new List<ElevQuoteLocalizedModel>();
        AvailableStatuses = new List<SelectListItem>();
        AvailableStores = new List<SelectListItem>();
        AvailableCustomers = new List<SelectListItem>();
        AvailableCorporations = new List<SelectListItem>();
        AvailableEmployees = new List<SelectListItem>();
        AvailableElevArtSupply = new List<SelectListItem>();
        AvailableElevArtInstall = new List<SelectListItem>();
        AvailableElevArtContractValue = new List<SelectListItem>();
        AvailableElevArtWarrenty = new List<SelectListItem>();
        AvailableElevArtMaintenance = new List<SelectListItem>();
        AvailableElevArtPreparationWork = new List<SelectListItem>();
    }

    #endregion

    #region Properties

    public string ReturnUrl { get; set; }

    /// <summary>
    /// Where the quote stands in its approval steps, chosen from AvailableStatuses.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Status")]
    public string Status { get; set; }
    public IList<SelectListItem> AvailableStatuses { get; set; }

    /// <summary>
    /// CreateTime is nullable, so a quote can carry no creation time at all.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.CreatedOn")]
    public DateTime? CreateTime { get; set; }

    /// <summary>
    /// The EmailAddress data type lets MVC render this as an email input; it is a display hint, not
    /// a validation rule by itself. Unlike the other fields, its label key sits under the
    /// Admin.ElevQuotes prefix.
    /// </summary>
    [DataType(DataType.EmailAddress)]
    [NopResourceDisplayName("Admin.ElevQuotes.Fields.Email")]
    public string Email { get; set; }

    /// <summary>
    /// QuoteId is a string quote number, separate from the integer Id inherited from
    /// BaseNopEntityModel.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QuoteNum")]
    public string QuoteId { get; set; }

    public string StoreName { get; set; }

    public bool ShowStoreName { get; set; }
    public bool QuoteAutoNumber { get; set; }
    /// <summary>
    /// CustomerInfo and CustomerName are text, while CustomerId further down holds the value picked
    /// from AvailableCustomers.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Customer")]
    public string CustomerInfo { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
    public string CustomerName { get; set; }
    /// <summary>
    /// The two approval flags are independent booleans; nothing in this model ties them to Status
    /// or to each other.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
    public bool ApprovedByCustomer { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
    public bool ApprovedByOwner { get; set; }
    /// <summary>
    /// Both dates are non-nullable, so when nothing assigns them they hold DateTime.MinValue rather
    /// than an empty value.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteStartDate")]
    public DateTime QouteStartDateUtc { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QouteEndDate")]
    public DateTime QouteEndDateUtc { get; set; }

    /// <summary>
    /// Title's label key is Fields.Name, the same key ElevQuoteLocalizedModel.Title uses, so both
    /// show one caption.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Name")]
    public string Title { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.HeaderTitle")]
    public string HeaderTitle { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Header")]
    public string Header { get; set; }
    
    /// <summary>
    /// These ids are non-nullable ints, so a new model starts each of them at 0 until a value is
    /// chosen.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
    public int CustomerId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.CorporationName")]
    public int CorporationId { get; set; }
    
    /// <summary>
    /// Each of the six ElevArt ids picks one option from the AvailableElevArt... list of the same
    /// name.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_supply")]
    public int ElevArtSupplyId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_install")]
    public int ElevArtInstallId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_contract_value")]
    public int ElevArtContractValueId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_warrenty")]
    public int ElevArtWarrentyId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_maintenance")]
    public int ElevArtMaintenanceId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_art_preparationwork")]
    public int ElevArtPreparationWorkId { get; set; }
    
    /// <summary>
    /// StoreId is the chosen entry from AvailableStores and is kept apart from the StoreName text.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StoreName")]
    public int StoreId { get; set; }
    
    /// <summary>
    /// Each option list carries the same label key as its id field, so the dropdown and its value
    /// share one caption.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.CorporationName")]
    public IList<SelectListItem> AvailableCorporations { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
    public IList<SelectListItem> AvailableCustomers { get; set; }
    
    /// <summary>
    /// The three employee members share the EmployeeName label: AvailableEmployees lists the
    /// options, EmployeeId is the pick and EmployeeName is the text.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.EmployeeName")]
    public IList<SelectListItem> AvailableEmployees { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.EmployeeName")]
    public int EmployeeId { get; set; }
    
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.EmployeeName")]
    public string EmployeeName { get; set; }
    
    /// <summary>
    /// These option lists have no label attribute; the constructor gives each an empty list for the
    /// caller to load options into.
    /// </summary>
    public IList<SelectListItem> AvailableStores { get; set; }
    
    public IList<SelectListItem> AvailableElevArtSupply { get; set; }

    public IList<SelectListItem> AvailableElevArtInstall { get; set; }

    public IList<SelectListItem> AvailableElevArtContractValue { get; set; }

    public IList<SelectListItem> AvailableElevArtWarrenty { get; set; }

    public IList<SelectListItem> AvailableElevArtMaintenance { get; set; }

    public IList<SelectListItem> AvailableElevArtPreparationWork { get; set; }
    
    /// <summary>
    /// One entry per language, each holding only Title, HeaderTitle and Header, so no other quote
    /// field varies by language.
    /// </summary>
    public IList<ElevQuoteLocalizedModel> Locales { get; set; }

    #endregion
}

public partial record ElevQuoteLocalizedModel : ILocalizedLocaleModel
{
    #region Properties

    /// <summary>
    /// LanguageId names the language this entry's three strings belong to.
    /// </summary>
    public int LanguageId { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Name")]
    public string Title { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.HeaderTitle")]
    public string HeaderTitle { get; set; }
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Header")]
    public string Header { get; set; }
    
    #endregion
}
