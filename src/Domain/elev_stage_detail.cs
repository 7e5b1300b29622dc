/*
 * One entry under an elev_stage, linked by ElevStageId. It records a stage type, an optional stop
 * type and door type, a technician id and a note. It also keeps optional start and end dates and
 * optional initial and last delivery flags.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization; 

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_stage_detail : BaseEntity, ILocalizedEntity
    {
        public int ElevStageId { get; set; }
        public bool IsWorking { get; set; } 
        public string StageNote { get; set; }
        public int ElevStageTypeId { get; set; }
        public int? ElevStopTypeId { get; set; }
        public int? ElevDoorTypeId { get; set; }
        public DateTime? StageStartDateUtc { get; set; }
        public DateTime? StageEndDateUtc { get; set; }
        public bool? StageInitialDelivery { get; set; }
        public bool? StageLastDelivery { get; set; } 
        public int TechnicianId { get; set; }
        public DateTime? CreatedOnUtc { get; set; }
    }
}
