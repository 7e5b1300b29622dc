using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Services;    
public partial class ElevReceiptReportService : IElevReceiptReportService
{
    #region Fields

    private readonly IElevReceiptReportPledgeService _elevReceiptReportPledgeService;
    private readonly IRepository<elev_receipt_report> _elevReceiptReportRepository;

    #endregion

    #region Ctor

    public ElevReceiptReportService(IElevReceiptReportPledgeService elevReceiptReportPledgeService,
                                    IRepository<elev_receipt_report> elevReceiptReportRepository)
    {
        _elevReceiptReportPledgeService = elevReceiptReportPledgeService;
        _elevReceiptReportRepository = elevReceiptReportRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delete elev receipt report
    /// </summary>
    /// <param name="elevReceiptReport">elev receipt report</param>
    public virtual async Task DeleteElevReceiptReportAsync(elev_receipt_report elevReceiptReport)
    {
        // Removes only the report row; its pledge lines are not touched by this call.
        await _elevReceiptReportRepository.DeleteAsync(elevReceiptReport);
    }

    /// <summary>
    /// Deletes the elev receipt report pledge.
    /// </summary>
    /// <param name="elevReceiptReportPledge">The elev receipt report pledge.</param>
    public virtual async Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        // Passes straight through to the pledge service, so pledge lines can be handled through
        // the report service alone.
        await _elevReceiptReportPledgeService.DeleteElevReceiptReportPledgeAsync(elevReceiptReportPledge);
    }

    /// <summary>
    /// Gets all elev receipt report pledges
    /// </summary>
    /// <param name="elevReceiptReportId">The elev receipt report identifier</param>
    /// <returns>elev receipt report pledges</returns>
    public virtual async Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByReceiptReportIdAsync(int elevReceiptReportId)
    {
        return await _elevReceiptReportPledgeService.GetElevReceiptReportPledgesByElevReceiptReportIdAsync(elevReceiptReportId);
    }

    /// <summary>
    /// Gets all elev receipt report
    /// </summary>
    /// <param name="customerId">Customer identifier</param>
    /// <param name="contractId">elev contract identifier</param>
    /// <param name="reportNumber">Report number</param>
    /// <param name="startRangeUtc">Start date (in UTC) for filtering</param>
    /// <param name="endRangeUtc">End date (in UTC) for filtering</param>
    /// <param name="searchText">Search text</param>
    /// <param name="pageIndex">Page index</param>
    /// <param name="pageSize">Page size</param>
    /// <returns>elev receipt report</returns>
    public virtual async Task<IPagedList<elev_receipt_report>> GetAllElevReceiptReportsAsync(int customerId = 0, int contractId = 0, string reportNumber = null, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {

        // Reports flagged Deleted are always left out. A zero customerId or contractId means no
        // filter on that field, and an empty or null reportNumber skips the number filter. The
        // number match is a case-insensitive substring test, so "ab1" matches "XAB12". The
        // customer filter is on CustomerId. startRangeUtc, endRangeUtc and searchText are
        // accepted but play no part in the query.
        var query = from erw in _elevReceiptReportRepository.Table
                    where !erw.Deleted
                    && (contractId == 0 || erw.ContractId == contractId)
                    && (customerId == 0 || erw.CustomerId == customerId)
                    && (string.IsNullOrEmpty(reportNumber) || erw.ReportNumber.ToLower().Contains(reportNumber.ToLower())
                    )
                    select erw;


        // With the default pageSize of int.MaxValue every matching report comes back on page 0. No
        // ordering is set, so the order of rows across pages depends on the database.
        return await query.ToPagedListAsync(pageIndex, pageSize);
    }

    /// <summary>
    /// Gets elev receipt report by identifier
    /// </summary>
    /// <param name="elevReceiptReportId">The elev receipt report identifier</param>
    /// <returns>elev receipt report</returns>
    public virtual async Task<elev_receipt_report?> GetElevReceiptReportByIdAsync(int elevReceiptReportId)
    {
        // Resolves to null when no report has this id.
        return await _elevReceiptReportRepository.GetByIdAsync(elevReceiptReportId);
    }

    /// <summary>
    /// Gets ready to sign elev receipt report by customer identifier
    /// </summary>
    /// <param name="customerId">The Customer identifier</param>
    /// <returns>elev receipt report</returns>
    public virtual async Task<elev_receipt_report?> GetReadyToSignReceiptReportByCustomerIdAsync(int customerId)
    {
        // A report counts as waiting to be signed while the customer has not approved it. Only the
        // first match is returned, with no ordering, so if a customer has several unapproved
        // reports which one comes back is not fixed; the Deleted flag is not checked here.
        var receiptReport = await _elevReceiptReportRepository.Table.Where(x => (x.CustomerId == customerId) && !x.ApprovedByCustomer).FirstOrDefaultAsync();

        return receiptReport;
    }

    /// <summary>
    /// Gets elev receipt report pledge by identifier
    /// </summary>
    /// <param name="elevReceiptReportPledgeId">The elev receipt report pledge identifier</param>
    /// <returns>elev receipt report pledge</returns>
    public virtual async Task<elev_receipt_report_pledge?> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId)
    {
        return await _elevReceiptReportPledgeService.GetElevReceiptReportPledgeByIdAsync(elevReceiptReportPledgeId);
    }

    /// <summary>
    /// Inserts elev receipt report
    /// </summary>
    /// <param name="elevReceiptReport">elev receipt report</param>
    public virtual async Task InsertElevReceiptReportAsync(elev_receipt_report elevReceiptReport)
    {
        await _elevReceiptReportRepository.InsertAsync(elevReceiptReport);
    }

    /// <summary>
    /// Inserts the elev receipt report pledge.
    /// </summary>
    /// <param name="elevReceiptReportPledge">The elev receipt report pledge.</param>
    public virtual async Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeService.InsertElevReceiptReportPledgeAsync(elevReceiptReportPledge);
    }

    /// <summary>
    /// Updates elev receipt report
    /// </summary>
    /// <param name="elevReceiptReport">elev receipt report</param>
    public virtual async Task UpdateElevReceiptReportAsync(elev_receipt_report elevReceiptReport)
    {
        await _elevReceiptReportRepository.UpdateAsync(elevReceiptReport);
    }

    /// <summary>
    /// Updates the elev receipt report pledge.
    /// </summary>
    /// <param name="elevReceiptReportPledge">The elev receipt report pledge.</param>
    public virtual async Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeService.UpdateElevReceiptReportPledgeAsync(elevReceiptReportPledge);
    }

    #endregion
}
