using System;
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents maintenance_card_visits
    /// </summary>
    public partial class elev_maintenance_card_visits : BaseEntity , ILocalizedEntity
    {
        /// <summary>
        /// Every visit field except the technician and card ids is nullable, so a visit row can be
        /// created before the visit happens.
        /// </summary>
        public bool? DidYouVisit { get; set; }
        public DateTime? VisitDateUtc { get; set; }
        /// <summary>
        /// Signatures are stored only as yes or no flags, not as images.
        /// </summary>
        public bool? TechnicianSignature { get; set; }
        public int TechnicianId { get; set; }
        public bool? CustomerSignature { get; set; }
        public string Notes { get; set; }
        public string CustomerNotes { get; set; }
        public int ElevMaintenanceCardId { get; set; }

        public int fridays { get; set; }

        #region Message tokens

        public decimal? total_hours { get; set; }

        #endregion
    }
}
