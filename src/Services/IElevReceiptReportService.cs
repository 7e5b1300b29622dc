/*
 * Declares the asynchronous contract for receipt reports and, on the same service, the pledge
 * records under them. Reports are found by id, by customer, or through a filtered, paged listing.
 * Pledges are listed by report id and otherwise handled one at a time.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public interface IElevReceiptReportService
    {
        Task InsertElevReceiptReportAsync(elev_receipt_report elevReceiptReport);
        Task UpdateElevReceiptReportAsync(elev_receipt_report elevReceiptReport);
        Task DeleteElevReceiptReportAsync(elev_receipt_report elevReceiptReport);
        Task<elev_receipt_report> GetElevReceiptReportByIdAsync(int elevReceiptReportId);

        /// <summary>
        /// Returns one report, not a list, for the given customer id.
        /// </summary>
        Task<elev_receipt_report> GetReadyToSignReceiptReportByCustomerIdAsync(int customerId);

        /// <summary>
        /// reportNumber is a string filter alongside the customerId and contractId filters, which
        /// default to 0. pageSize defaults to int.MaxValue.
        /// </summary>
        Task<IPagedList<elev_receipt_report>> GetAllElevReceiptReportsAsync(int customerId = 0, int contractId = 0, string reportNumber = null,
            DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
            string searchText = null,int pageIndex = 0,
            int pageSize = int.MaxValue);



        /// <summary>
        /// These pledge members overlap IElevReceiptReportPledgeService, which adds a bulk delete
        /// by report id and an unfiltered listing.
        /// </summary>
        Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByReceiptReportIdAsync(int elevReceiptReportId);
        Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);
        Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);
        Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge);
        Task<elev_receipt_report_pledge> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId);
    }
}
