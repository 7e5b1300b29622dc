/*
 * Carries a maintenance contract between the admin views and the mapping code. It holds dates,
 * number, title, ids of related records with display names, approval flags, dropdown options, a
 * nested search model for the contract's conditions grid, and per-language titles. The dates use
 * the DateNullable editor template through UIHint but remain non-nullable DateTime.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a ElevMaintenanceContract model
/// </summary>
public partial record ElevMaintenanceContractModel : BaseNopEntityModel, ILocalizedModel<ElevMaintenanceContractLocalizedModel>
{
    public string ReturnUrl { get; set; }

    /// <summary>
    /// The type is not nullable, so an empty input binds to DateTime.MinValue.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.MaintenanceContractDateUtc")]
    public DateTime MaintenanceContractDateUtc { get; set; }

    /// <summary>
    /// The start and end dates follow the same rule as the contract date, so either one can be
    /// DateTime.MinValue while the other is set.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.MaintenanceContractStartDateUtc")]
    public DateTime MaintenanceContractStartDateUtc { get; set; }

    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.MaintenanceContractEndDateUtc")]
    public DateTime MaintenanceContractEndDateUtc { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.MaintenanceContractNum")]
    public string MaintenanceContractNum { get; set; }

    public bool MaintenanceContractAutoNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.Title")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.ElevMaintenanceContractValueId")]
    public int ElevMaintenanceContractValueId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.CustomerId")]
    public int CustomerId { get; set; }
    /// <summary>
    /// Display name paired with CustomerId, carried without a resource label; ElevTypeName plays
    /// the same role for ElevTypeId.
    /// </summary>
    public string CustomerName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.StoreId")]
    public int StoreId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.ElevTypeId")]
    public int ElevTypeId { get; set; }
    public string ElevTypeName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.ElevatorsNumber")]
    public int ElevatorsNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.CorporateId")]
    public int CorporateId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.MaintenanceManagerId")]
    public int MaintenanceManagerId { get; set; }

    /// <summary>
    /// ApprovedByCustomer and ApprovedByOwner take their labels from the shared Fields resource
    /// group rather than from the contract's own keys.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
    public bool ApprovedByCustomer { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
    public bool ApprovedByOwner { get; set; }

    /// <summary>
    /// Set on the customer's signing page: the owner's approval is not given there, so saving it
    /// notifies the owner group that the customer signed; otherwise the customer is told that the
    /// owner signed. It is not stored.
    /// </summary>
    public bool if_sign_owner_disabled { get; set; }

    /// <summary>
    /// None of these option lists has an initializer, so each stays null until the model is
    /// prepared; views that bind dropdowns to them need them filled first.
    /// </summary>
    public IList<SelectListItem> AvailableStores { get; set; }
    public IList<SelectListItem> AvailableElevMaintenanceContractValues { get; set; }
    public IList<SelectListItem> AvailableElevatorTypes { get; set; }
    public IList<SelectListItem> AvailableCustomers { get; set; }
    public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }
    public IList<SelectListItem> AvailableCorporations { get; set; }

    /// <summary>
    /// Created together with the record, so a new model already has a search model for the nested
    /// conditions grid; its ElevMaintenanceContractId stays 0 until it is assigned.
    /// </summary>
    public ElevMaintenanceContractConditionSearchModel ElevMaintenanceContractConditionSearchModel { get; set; } = new();

    /// <summary>
    /// Initialized empty; each entry pairs a LanguageId with a localized Title.
    /// </summary>
    public IList<ElevMaintenanceContractLocalizedModel> Locales { get; set; } = new List<ElevMaintenanceContractLocalizedModel>();
}

public partial record ElevMaintenanceContractLocalizedModel : ILocalizedLocaleModel
{
    public int LanguageId { get; set; }

    /// <summary>
    /// Labeled through the ElevMaintenanceContract.Name key, while the main Title uses the
    /// ElevMaintenanceContract.Title key, so the two editors can show different captions.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMaintenanceContract.Name")]
    public string Title { get; set; }
}
