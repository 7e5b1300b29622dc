/*
 * Holds one elevator's technical specification as a single flat row. Sizes, loads, speed and
 * electricity are stored as values, and machine, operation, door, cabin, plate and emergency
 * choices are stored as plain integer identifiers. Having no navigation properties, the record is
 * joined to those tables by value. BaseEntity supplies its own Id.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;
using System;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Represents gen_elevator
    /// </summary>
    public partial class elev_gen_elevator : BaseEntity , ILocalizedEntity
    {
        public string Name { get; set; } 
        public string Description { get; set; }
        public int QuoteId { get; set; }
        public int ProductId { get; set; }
        public int CorporationId { get; set; }
        public string ElevNumber { get; set; }
        public int ElevTypeId { get; set; }
        public int ElevBuildTypeId { get; set; }
        public string ElevSpeed { get; set; }
        /// <summary>
        /// Load, entrance and stop counts are nullable, so an unfilled figure stays null rather
        /// than reading as zero.
        /// </summary>
        public int? ElevLoadPerson { get; set; }
        public int? ElevLoadKg { get; set; }
        public int? ElevEnteransNum { get; set; }
        public int? ElevStopsNum { get; set; }
        /// <summary>
        /// StopNames is free text kept beside the numeric stop count, and nothing here ties the two
        /// together.
        /// </summary>
        public string StopNames { get; set; }
        public int ElevMachineId { get; set; }
        public int ElevOperationDeviceId { get; set; }
        public int ElevOperationMethodId { get; set; }
        public int ElevMachinePositionId { get; set; }
        public int ElevMachineRoomSiteId { get; set; }
        public string Electricity { get; set; }
        /// <summary>
        /// البنا
        /// </summary>
        public string WellBuildOf { get; set; }
        /// <summary>
        /// The well dimensions are non-nullable decimals, so a record saved without them holds 0.
        /// </summary>
        public decimal WellWidth { get; set; }
        /// <summary>
        /// العمق
        /// </summary>
        public decimal WellDepth { get; set; }
        /// <summary>
        /// ارتفاع أخر طبقة
        /// </summary>
        public decimal LastStopHeight { get; set; }

        public int ElevGenExternalDoorId { get; set; }
        public int ElevGenGuidsAndHookId { get; set; }
        public int ElevGenCabinId { get; set; }
        public int ElevGenInternalPlateId { get; set; }
        public int ElevGenExternalPlateId { get; set; }
        public int ElevGenEmergencySecurityId { get; set; }
        public int? ElevAdditionalWorkId { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
    }
}
