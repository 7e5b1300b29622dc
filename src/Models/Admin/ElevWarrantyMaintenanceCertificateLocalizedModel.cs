/*
 * Holds one language's text for a warranty and maintenance certificate.
 * ElevWarrantyMaintenanceCertificateModel keeps these in its Locales list, one per LanguageId.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevWarrantyMaintenanceCertificateLocalizedModel : ILocalizedLocaleModel
{
    #region Properties
    public int LanguageId { get; set; }

    /// <summary>
    /// These six text fields repeat the same-named fields of the certificate model. Each can
    /// therefore be overridden per language, while ids and the date stay shared.
    /// </summary>
    [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevWarrantyMaintenanceCertificate.Name")]
    public string Title { get; set; }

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

    #endregion
}
