using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

/// <summary>
/// Represents a elev_warranty_maintenance_certificate entity.
/// </summary>
public class elev_warranty_maintenance_certificate : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
{
    #region Properties

    /// <summary>
    /// Gets or sets the warranty maintenance certificate date UTC.
    /// </summary>
    public DateTime WarrantyMaintenanceCertificateDateUtc { get; set; }

    /// <summary>
    /// Gets or sets the warranty maintenance certificate num.
    /// </summary>
    public string WarrantyMaintenanceCertificateNum { get; set; }

    /// <summary>
    /// Gets or sets the title.
    /// </summary>
    public string Title { get; set; }

    /// <summary>
    /// Gets or sets the header.
    /// </summary>
    public string Header { get; set; }

    /// <summary>
    /// Gets or sets the project name.
    /// </summary>
    public string ProjectName { get; set; }

    /// <summary>
    /// Gets or sets the project address.
    /// </summary>
    public string ProjectAddress { get; set; }

    /// <summary>
    /// Gets or sets the elev type identifier.
    /// </summary>
    public int ElevTypeId { get; set; }

    /// <summary>
    /// Gets or sets the warranty note.
    /// </summary>
    public string WarrantyNote { get; set; }

    /// <summary>
    /// Gets or sets the maintenance note.
    /// </summary>
    public string MaintenanceNote { get; set; }

    /// <summary>
    /// Gets or sets the store identifier.
    /// </summary>
    public int StoreId { get; set; }

    /// <summary>
    /// Gets or sets the elev receipt report identifier.
    /// </summary>
    public int ElevReceiptReportId { get; set; }

    /// <summary>
    /// Gets or sets the customer identifier.
    /// </summary>
    public int CustomerId { get; set; }

    /// <summary>
    /// Gets or sets the elevators number.
    /// </summary>
    public int ElevatorsNumber { get; set; }

    /// <summary>
    /// Gets or sets the corporate identifier.
    /// </summary>
    public int CorporateId { get; set; }

    /// <summary>
    /// Gets or sets the subject to acl.
    /// </summary>
    public bool SubjectToAcl { get; set; }

    /// <summary>
    /// Gets or sets the created on UTC.
    /// </summary>
    public DateTime CreatedOnUtc { get; set; }

    #endregion
}
