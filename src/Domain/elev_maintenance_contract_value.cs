using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    /// <summary>
    /// Value summary of a maintenance contract, with nullable amounts so any of them may be left
    /// unset.
    /// </summary>
    public class elev_maintenance_contract_value : BaseEntity, ILocalizedEntity
    { 
        public string Name { get; set;} 
        public decimal? SumWithoutTax { get; set;}
        public decimal? Tax { get; set; }
        /// <summary>
        /// Nothing here computes this from SumWithoutTax and Tax, so the three values can disagree.
        /// </summary>
        public decimal? TotalWithTax { get; set; }
        public string WrittenPrice { get; set; } 
    }
}
