/*
 * Named lookup entry with a description held in FullDesription, localizable via ILocalizedEntity.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_resume_reason : BaseEntity, ILocalizedEntity
    {
        public string Name { get; set; }
        public string FullDesription { get; set; } 
    }
}
