/*
 * Holds one text condition attached by integer id to a maintenance contract, with an optional
 * display position.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_maintenance_contract_condition : BaseEntity, ILocalizedEntity
    {
        public string Condition { get; set; }
        public int? DisplayOrder { get; set; } 
        public int ElevMaintenanceContractId { get; set; }
    }
}
