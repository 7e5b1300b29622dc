using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents maintenance_card
    /// </summary>
    public partial class elev_maintenance_card : BaseEntity , ILocalizedEntity , ISlugSupported, IAclSupported
    {
        /// <summary>
        /// Slug and ACL support let the card have its own URL and access rules.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// تاريخ بداية الصيانة
        /// </summary>
        public DateTime MaintenanceStartDateUtc { get; set; }        
        /// <summary>
        /// تاريخ نهاية الصيانة
        /// </summary>
        public DateTime MaintenanceEndDateUtc { get; set; }
        /// <summary>
        /// ElevatorNum is text while ElevatorNumbers is a count; the two are kept apart.
        /// </summary>
        public string Description { get; set; }
        public string ElevatorNum { get; set; }
        public int ElevatorNumbers { get; set; }
        /// <summary>
        /// Elevator, install contract and maintenance contract links are all optional.
        /// </summary>
        public int? ElevGenElevatorId { get; set; }
        public int? InstallContractId { get; set; }
        public int? MaintenanceContractId { get; set; }
        public int MaintenanceManagerId { get; set; }
        public int TechnianId { get; set; }
        /// <summary>
        /// When true, the ACL settings decide who may see the card.
        /// </summary>
        public bool SubjectToAcl { get; set; }
        public int CustomerId { get; set; }
        /// <summary>
        /// The three type flags are separate booleans, so nothing here stops several being set at
        /// once.
        /// </summary>
        public bool FreeMaintenanceType { get; set; }
        public bool PaidMaintenanceType { get; set; }
        public bool QuickMaintenanceType { get; set; }
        /// <summary>
        /// Nullable, so a card may have no end state recorded yet.
        /// </summary>
        public bool? MaintenanceEnded { get; set; }
        public DateTime CreatedOnUtc { get; set; }

    }
}
