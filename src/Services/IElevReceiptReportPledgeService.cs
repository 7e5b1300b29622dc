/*
 * Declares asynchronous members for the pledge records under a receipt report. It offers
 * single-record edits, lookups by id, by parent report id or over all records, and a bulk delete
 * by report id.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevReceiptReportPledgeService
    {
        Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge aWorkDetail);
        /// <summary>
        /// Takes the parent receipt report id rather than a pledge, so one call addresses every
        /// pledge under that report.
        /// </summary>
        Task DeleteElevReceiptReportPledgesAsync(int elevReceiptReport);
        Task<elev_receipt_report_pledge> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId);
        Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByElevReceiptReportIdAsync(int elevReceiptReportId);
        /// <summary>
        /// Takes no filter or paging arguments.
        /// </summary>
        Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesAsync();
        Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge aWorkDetail);
        Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge aWorkDetail);
    }
}
