/*
 * Holds a quote: a text quote number and the ids of its store, customer, corporation and employee.
 * It also holds the ids of six related records named by the ElevArt fields. It carries customer
 * and owner approval flags, an optional validity period, title and header text, and a deleted
 * flag. It supports slugs, localization and ACL, and ends with a block of nullable cost amounts.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public partial class elev_quote : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
    {
        /// <summary>
        /// A string quote number, separate from the integer Id that BaseEntity supplies.
        /// </summary>
        public string QuoteId { get; set; }  
        public int StoreId { get; set; }
        public int CustomerId { get; set; } 
        public int CorporationId { get; set; }
        public int EmployeeId { get; set; }
        public int ElevArtSupplyId { get; set; } 
        public int ElevArtInstallId { get; set; } 
        public int ElevArtContractValueId { get; set; } 
        public int ElevArtWarrentyId { get; set; } 
        public int ElevArtMaintenanceId { get; set; } 
        public int ElevArtPreparationWorkId { get; set; } 
        public bool ApprovedByCustomer { get; set; }
        public bool ApprovedByOwner { get; set; }
        /// <summary>
        /// Both dates are nullable, so a quote can be stored without a start or an end.
        /// </summary>
        public DateTime? QouteStartDateUtc { get; set; }
        public DateTime? QouteEndDateUtc { get; set; }              
        public string Title { get; set; } 
        public string HeaderTitle { get; set; } 
        public string Header { get; set; }
        public bool Deleted { get; set; }
        /// <summary>
        /// Required by IAclSupported; in nopCommerce, when it is false, ACL records are not checked
        /// for this quote.
        /// </summary>
        public bool SubjectToAcl { get; set; }
        public DateTime? CreatedOnUtc { get; set; }

        #region Message tokens

        /// <summary>
        /// Nullable amounts; total_price is not summed here from the other items, so each one must
        /// be set on its own.
        /// </summary>
        public decimal? installation { get; set; }
        public decimal? office { get; set; }
        public decimal? other_supports { get; set; }
        public decimal? testing { get; set; }
        public decimal? total_price { get; set; }
        public decimal? transportation { get; set; }
        public decimal? warrenty { get; set; }

        #endregion
    }
}
