/*
 * Holds one maintenance contract: its dates, number and title, approval flags, store, customer and
 * manager references and counts, plus a message-token group of company and address text.
 * ISlugSupported and IAclSupported bring it into nopCommerce's slug and access-control handling,
 * with SubjectToAcl as the switch.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// maintenance_contract
    /// </summary>
    public partial class elev_maintenance_contract : BaseEntity , ILocalizedEntity , ISlugSupported, IAclSupported
    {
        /// <summary>
        /// تاريخ التعاقد
        /// </summary>
        public DateTime MaintenanceContractDateUtc { get; set; }

        /// <summary>
        /// تاريخ بداية الصيانة
        /// </summary>
        public DateTime MaintenanceContractStartDateUtc { get; set; }

        /// <summary>
        /// تاريخ نهاية الصيانة
        /// </summary>
        public DateTime MaintenanceContractEndDateUtc { get; set; }
        public string MaintenanceContractNum { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Customer approval and owner approval are separate booleans, so each side's approval is
        /// recorded independently.
        /// </summary>
        public bool ApprovedByCustomer { get; set; }
        public bool ApprovedByOwner { get; set; }        
        public int StoreId { get; set; }
        public int ElevMaintenanceContractValueId { get; set; }
        public int CustomerId { get; set; }        
        public int ElevTypeId { get; set; }        
        public int ElevatorsNumber { get; set; }
        public int CorporateId { get; set; }
        public int MaintenanceManagerId { get; set; }
        public bool SubjectToAcl { get; set; }        
        public DateTime CreatedOnUtc { get; set; }

        public string MaintenanceType { get; set; }

        public string OperationalCapacity { get; set; }

        /// <summary>
        /// TheNumberOfYears is stored on its own and is not computed here from the start and end
        /// dates.
        /// </summary>
        public int TheNumberOfYears { get; set; }

        public bool affirmative_quote { get; set; }

        /// <summary>
        /// affirmative_quote_date is nullable, so it can stay null while affirmative_quote is
        /// false; nothing here forces the two to agree.
        /// </summary>
        public DateTime? affirmative_quote_date { get; set; }

        #region Message tokens

        public string address { get; set; }
        public string city { get; set; }
        public string company_email { get; set; }
        public string company_mobile { get; set; }
        public string company_name { get; set; }
        public string company_number { get; set; }
        public string customer_ref { get; set; }

        #endregion
    }
}
