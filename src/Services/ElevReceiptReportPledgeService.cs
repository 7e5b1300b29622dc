using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Eevator.Services;
public partial class ElevReceiptReportPledgeService : IElevReceiptReportPledgeService
{
    #region Fields

    private readonly IRepository<elev_receipt_report_pledge> _elevReceiptReportPledgeRepository;

    #endregion

    #region Ctor

    public ElevReceiptReportPledgeService(IRepository<elev_receipt_report_pledge> elevReceiptReportPledgeRepository)
    {
        _elevReceiptReportPledgeRepository = elevReceiptReportPledgeRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Delete elev receipt report pledge
    /// </summary>
    /// <param name="elevReceiptReportPledge">elev receipt report pledge</param>
    public virtual async Task DeleteElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeRepository.DeleteAsync(elevReceiptReportPledge);
    }
    /// <summary>
    /// Deletes elev receipt report pledges by receipt report id
    /// </summary>
    /// <param name="elevReceiptReport">The elev receipt report.</param>
    public virtual async Task DeleteElevReceiptReportPledgesAsync(int elevReceiptReport)
    {
        // Loads every pledge line whose ElevReceiptId matches the given report id; if none match,
        // the list is empty and nothing is deleted.
        var elevReceiptReportPledges = await GetElevReceiptReportPledgesByElevReceiptReportIdAsync(elevReceiptReport);

        // Each line is removed with its own repository call, one after another, so a failure part
        // way leaves the earlier lines deleted and the later ones in place.
        foreach (var elevReceiptReportPledge in elevReceiptReportPledges)
            await DeleteElevReceiptReportPledgeAsync(elevReceiptReportPledge);


    }

    /// <summary>
    /// Gets elev receipt report pledge by identifier
    /// </summary>
    /// <param name="elevReceiptReportPledgeId">The elev receipt report pledge identifier</param>
    /// <returns>elev receipt report pledge</returns>
    public virtual async Task<elev_receipt_report_pledge?> GetElevReceiptReportPledgeByIdAsync(int elevReceiptReportPledgeId)
    {
        // Resolves to null when no pledge line has this id, so callers must check before use.
        return await _elevReceiptReportPledgeRepository.GetByIdAsync(elevReceiptReportPledgeId);
    }

    /// <summary>
    /// Gets all elev receipt report pledges
    /// </summary>
    /// <returns>elev receipt report pledges</returns>
    public virtual async Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesAsync()
    {
        // Returns every pledge line in the store, across all reports, newest id first; no paging
        // is applied.
        var query = from erp in _elevReceiptReportPledgeRepository.Table
                    orderby erp.Id descending
                    select erp;
        var elevReceiptReportPledges = await query.ToListAsync();
        return elevReceiptReportPledges;
    }

    /// <summary>
    /// Gets elev receipt report pledges by receipt report identifier
    /// </summary>
    /// <param name="elevReceiptReportId">The elev receipt report identifier</param>
    /// <returns>elev receipt report pledges</returns>
    public virtual async Task<IList<elev_receipt_report_pledge>> GetElevReceiptReportPledgesByElevReceiptReportIdAsync(int elevReceiptReportId)
    {
        // Filters on ElevReceiptReportId, the column that ties a line to its parent report, and orders
        // by descending id so the most recently inserted lines come first.
        var query = from erp in _elevReceiptReportPledgeRepository.Table
                    where erp.ElevReceiptReportId == elevReceiptReportId
                    orderby erp.Id descending
                    select erp;
        var elevReceiptReportPledges = await query.ToListAsync();
        return elevReceiptReportPledges;
    }

    /// <summary>
    /// Inserts elev receipt report pledge
    /// </summary>
    /// <param name="elevReceiptReportPledge">elev receipt report pledge</param>
    public virtual async Task InsertElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        // The repository assigns the new id on insert; the line should already carry the parent
        // report id in ElevReceiptId.
        await _elevReceiptReportPledgeRepository.InsertAsync(elevReceiptReportPledge);
    }

    /// <summary>
    /// Updates elev receipt report pledge
    /// </summary>
    /// <param name="elevReceiptReportPledge">elev receipt report pledge</param>
    public virtual async Task UpdateElevReceiptReportPledgeAsync(elev_receipt_report_pledge elevReceiptReportPledge)
    {
        await _elevReceiptReportPledgeRepository.UpdateAsync(elevReceiptReportPledge);
    }

    #endregion
}
