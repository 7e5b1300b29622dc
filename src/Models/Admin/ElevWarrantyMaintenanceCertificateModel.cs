/*
 * Backs the admin editor for a warranty and maintenance certificate. Integer ids pick the store,
 * elevator type, customer, corporation and receipt report, and the Available lists hold the
 * choices for those ids. Text fields are kept once here and again per language in Locales.
 * Captions come from locale resource keys through NopResourceDisplayName.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevWarrantyMaintenanceCertificateModel : BaseNopEntityModel, ILocalizedModel<ElevWarrantyMaintenanceCertificateLocalizedModel>
{
    #region Properties

    /// <summary>
    /// Has no resource label, unlike most fields here.
    /// </summary>
    public string ReturnUrl { get; set; }

    /// <summary>
    /// Non-nullable DateTime, so a new model holds default(DateTime) until a value is set.
    /// </summary>
    [UIHint("DateNullable")]
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateDateUtc")]
    public DateTime WarrantyMaintenanceCertificateDateUtc { get; set; }


    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.WarrantyMaintenanceCertificateNum")]
    public string WarrantyMaintenanceCertificateNum { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.Title")]
    public string Title { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.CustomerId")]
    public int CustomerId { get; set; }
    /// <summary>
    /// Paired with CustomerId. Only the id carries a resource label.
    /// </summary>
    public string CustomerName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.StoreId")]
    public int StoreId { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.ElevTypeId")]
    public int ElevTypeId { get; set; }
    /// <summary>
    /// Paired with ElevTypeId. Only the id carries a resource label.
    /// </summary>
    public string ElevTypeName { get; set; }

    /// <summary>
    /// No range attribute is applied here, so zero or negative counts bind as given.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.ElevatorsNumber")]
    public int ElevatorsNumber { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.CorporateId")]
    public int CorporateId { get; set; }

    /// <summary>
    /// Header through MaintenanceNote, together with Title, are the base text.
    /// ElevWarrantyMaintenanceCertificateLocalizedModel repeats them for per-language versions.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.Header")]
    public string Header { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.ProjectName")]
    public string ProjectName { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.ProjectAddress")]
    public string ProjectAddress { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.WarrantyNote")]
    public string WarrantyNote { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.MaintenanceNote")]
    public string MaintenanceNote { get; set; }

    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.ElevReceiptReportId")]
    public int ElevReceiptReportId { get; set; }


    /// <summary>
    /// The Available lists have no initializer and start null, so they must be filled before a view
    /// enumerates them. Each item's Value should match its id field, for example AvailableStores
    /// with StoreId.
    /// </summary>
    public IList<SelectListItem> AvailableStores { get; set; }
    public IList<SelectListItem> AvailableElevatorTypes { get; set; }
    public IList<SelectListItem> AvailableCustomers { get; set; }
    public IList<SelectListItem> AvailableCorporations { get; set; }
    public IList<SelectListItem> AvailableReceiptReports { get; set; }
    /// <summary>
    /// Initialized inline so a new model starts with an empty list rather than null.
    /// </summary>
    public IList<ElevWarrantyMaintenanceCertificateLocalizedModel> Locales { get; set; } = new List<ElevWarrantyMaintenanceCertificateLocalizedModel>();

    #endregion
}
