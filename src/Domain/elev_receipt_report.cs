/*
 * Holds a receipt report for one elevator record. It keeps a report number and date, a title, and
 * the customer, contract and two representative ids. It also keeps approval flags, header, footer
 * and pledge title text, and a deleted flag, with slug, localization and ACL support. Pledge rows
 * in elev_receipt_report_pledge point back to it by ElevReceiptReportId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_receipt_report : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
    {
        public string ReportNumber { get; set; } 
        public DateTime? ReportDateUtc { get; set; } 
        public string Title { get; set; } 
        public int CustomerId { get; set; }
        public bool ApprovedByCustomer { get; set; }
        public bool ApprovedByOwner { get; set; }
        public int ElevGenElevatorId { get; set; }
        public string PledgeTitle { get; set; }
        public bool Deleted { get; set; }
        public bool SubjectToAcl { get; set; }
        public string Header { get; set; }
        public string Footer { get; set; }
        public int ContractId { get; set; }
        public int EnterpriseRepresentativeId { get; set; }
        public int CustomerRepresentativeId { get; set; }

        public bool invoice { get; set; }

        /// <summary>
        /// Not nullable, so it reads 0 until set, whereas total_price below is nullable and stays
        /// null.
        /// </summary>
        public decimal main_recipe { get; set; }

        #region Message tokens

        public string current_location { get; set; }
        public int quantity { get; set; }
        public decimal? total_price { get; set; }

        #endregion
    }
}
