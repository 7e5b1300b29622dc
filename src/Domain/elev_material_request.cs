using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Header of a material request; its lines are elev_material_request_detail rows pointing at
    /// this Id.
    /// </summary>
    public class elev_material_request : BaseEntity, ILocalizedEntity
    { 
        public string Title { get; set; } 
        public string Description { get; set; } 
        /// <summary>
        /// Nullable, so a request can leave the damage flag unset as well as true or false.
        /// </summary>
        public bool? ForDamage { get; set; } 
        public DateTime? RequestDateUtc { get; set; } 
        public int StageId { get; set; } 
        /// <summary>
        /// Nullable, unlike StageId and ContractId, so a request need not name an elevator.
        /// </summary>
        public int? ElevGenElevatorId { get; set; } 
        public int RequesterId { get; set; } 
        public int ContractId { get; set; } 
        public DateTime CreatedOnUtc { get; set; }

        /// <summary>
        /// Gets or sets the date and time of the last update
        /// </summary>
        public DateTime? UpdatedOnUtc { get; set; }

        /// <summary>
        /// Gets or sets the status flags of the request's handling (placed, accepted by the
        /// requester, accepted by an administrator, complete, converted, transition done); a new
        /// request starts with all of them cleared
        /// </summary>
        public bool IsRequestPlaced { get; set; }
        public bool IsUserAccepted { get; set; }
        public bool IsAdminAccepted { get; set; }
        public bool IsComplete { get; set; }
        public bool IsConverted { get; set; }
        public bool IsTransitionDone { get; set; }
    }
}
