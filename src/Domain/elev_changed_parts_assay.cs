/*
 * Header of a changed-parts assay tied to a status report by Id, with dates, an invoice number,
 * customer approval and a Deleted flag; its line items are separate detail rows.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_changed_parts_assay : BaseEntity, ILocalizedEntity, IAclSupported
{
    public string Title { get; set; }
    public DateTime? AssayDate { get; set; }
    public DateTime? ExpireDate { get; set; }
    public string InvoiceNum { get; set; }
    public bool CustomerApproved { get; set; }
    public int ElevStatusReportId { get; set; }
    public string ElevatorNum { get; set; }
    public int? CorporateId { get; set; }
    public bool Deleted { get; set; }
    public string CustomerName { get; set; }
    public string Region { get; set; }

    /// <summary>
    /// Comes from IAclSupported; when true, nopCommerce access-control records limit who may see
    /// the assay.
    /// </summary>
    public bool SubjectToAcl { get; set; }
}
