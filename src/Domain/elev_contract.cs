/*
 * Contract entity that links a corporation, store, quote and customer by Id and picks one article
 * record for each section: opening, introduction, purpose, value, general conditions and copy. It
 * also carries approval flags for both parties, payment terms, and a group of plain values kept
 * for message tokens. It supports localization, URL slugs, access control and soft deletion.
 */
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Common;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain;

public partial class elev_contract : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported, ISoftDeletedEntity
{
    /// <summary>
    /// This date is not nullable, so an unset contract date is DateTime.MinValue rather than null.
    /// </summary>
    public DateTime ContractDateUtc { get; set; }
    public string ContractNum { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// Because the class implements ISoftDeletedEntity, nopCommerce's repository sets this flag on
    /// delete instead of removing the row.
    /// </summary>
    public bool Deleted { get; set; }

    public bool SubjectToAcl { get; set; }
    public int CorporateId { get; set; }
    public int StoreId { get; set; }
    public int QuoteId { get; set; }
    public bool ApprovedByCustomer { get; set; }
    public bool ApprovedByOwner { get; set; }
    public int CustomerId { get; set; }
    public int ElevArtOpeningId { get; set; }
    public int ElevArtIntroDuctionId { get; set; }
    public int ElevArtPurposeOfContractId { get; set; }
    public int ElevArtContractValueId { get; set; }
    public int ElevArtGeneralConditionId { get; set; }
    public int ElevArtContractCopyId { get; set; }

    public DateTime? CreatedOnUtc { get; set; }

    public string ArtContractType { get; set; }

    public bool? InitialSecurityDeposit { get; set; }

    /// <summary>
    /// This percentage is not nullable, so it is 0 until a deposit share is set.
    /// </summary>
    public decimal DepositPaymentAsPercentage { get; set; }

    public DateTime? CollectionDueDate { get; set; }

    public int MonthlyInstalmentCount { get; set; }

    public bool ThePaymentIsDoneByTransferAccount { get; set; }

    public bool ThePaymentIsByMonthPostDatedCheque { get; set; }

    #region Message tokens

    public string address { get; set; }
    public string city { get; set; }
    public string company_email { get; set; }
    public string company_mobile { get; set; }
    public string company_name { get; set; }
    public string company_number { get; set; }
    public string customer_ref { get; set; }
    public DateTime? date_contract_to { get; set; }

    #endregion
}
