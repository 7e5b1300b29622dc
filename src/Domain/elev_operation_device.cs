/*
 * Named lookup entry with a longer description and an Active flag. The flag is false by default
 * until set.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_operation_device : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; } 
        public string FullDescription { get; set; } 

        /// <summary>
        /// Whether the device is offered
        /// </summary>
        public bool Active { get; set; }
    }
}
