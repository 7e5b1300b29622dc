/*
 * Holds a stage of work under a contract for one elevator record. It keeps the ids of three
 * managers, an optional start and end date, and IsWorking and IsFinished flags. Rows in
 * elev_stage_detail point back to it through ElevStageId.
 */
using System;
using Nop.Core;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_stage : BaseEntity, ILocalizedEntity, ISlugSupported, IAclSupported
    {
        public string Name { get; set; }
        public int ContractId { get; set; }
        public int TechnicalDepManagerId { get; set; }
        public int FinantialDepManagerId { get; set; }
        public int BranchManagerId { get; set; }
        public bool Deleted { get; set; }
        public bool SubjectToAcl { get; set; } 
        public DateTime? StartDateUtc { get; set; }
        public DateTime? EndDateUtc { get; set; }
        public int ElevGenElevatorId { get; set; }
        public bool IsWorking { get; set; }
        public bool IsFinished { get; set; }     
        public DateTime CreatedOnUtc { get; set; }
    }
}
