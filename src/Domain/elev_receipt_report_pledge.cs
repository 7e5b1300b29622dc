/*
 * One pledge text belonging to a receipt report through ElevReceiptReportId, with an optional
 * display position.
 */
using Nop.Core;
using Nop.Core.Domain.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Domain
{
    public class elev_receipt_report_pledge : BaseEntity, ILocalizedEntity
    { 
        public string Pledge { get; set; }
        public int ElevReceiptReportId { get; set; }
        public int? DisplayOrder { get; set; }  
    }
}
