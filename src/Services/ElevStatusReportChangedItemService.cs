using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Catalog;
using Nop.Services.Events;
using Nop.Services.Logging;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public partial class ElevStatusReportChangedItemService : IElevStatusReportChangedItemService
{
    #region Fields

    private readonly IRepository<elev_status_report_changed_item> _erciRepository;

    #endregion

    #region Ctor

    public ElevStatusReportChangedItemService(IRepository<elev_status_report_changed_item> erciRepository)
    {
        _erciRepository = erciRepository;
    }

    #endregion


    #region Methods

    /// <summary>
    /// Deletes a elev status report change item
    /// </summary>
    /// <param name="elevStatusReportChangedItem">Elev status report change item</param>
    public virtual async Task DeleteElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
    {
        ArgumentNullException.ThrowIfNull(elevStatusReportChangedItem);

        await _erciRepository.DeleteAsync(elevStatusReportChangedItem);
    }

    /// <summary>
    /// Delete elevator status report change Items for specified status report
    /// </summary>
    /// <param name="elevStatusReport">Elev status report identifier</param>
    public virtual async Task DeleteElevStatusReportChangedItemsAsync(int elevStatusReport)
    {
        // Items are loaded first and then deleted one by one. An identifier with no items does
        // nothing, and a failure partway leaves the remaining items stored.
        var erciRecords = await GetElevStatusReportChangedItemsByElevStatusReportIdAsync(elevStatusReport);
        foreach (var erciRecord in erciRecords)
            await DeleteElevStatusReportChangedItemAsync(erciRecord);
    }

    /// <summary>
    /// Gets an elev status report change item
    /// </summary>
    /// <param name="elevStatusReportChangedItemId">elevStatusReportChanged item identifier</param>
    /// <returns>elevStatusReport change item</returns>
    public virtual async Task<elev_status_report_changed_item> GetElevStatusReportChangedItemByIdAsync(int elevStatusReportChangedItemId)
    {
        // The cache key factory returns default, so this lookup is given no cache key.
        return await _erciRepository.GetByIdAsync(elevStatusReportChangedItemId, cache => default);
    }

    /// <summary>
    /// Gets all elev status report change items
    /// </summary>
    /// <returns>elev status report change item collection</returns>
    public virtual async Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsAsync()
    {
        // Loads every change item of every report in ascending identifier order, so the result
        // grows with the whole table.
        var query = from p in _erciRepository.Table
                    orderby p.Id
                    select p;
        return await query.ToListAsync();
    }

    /// <summary>
    /// Gets elev status report change items for specified status report
    /// </summary>
    /// <param name="elevStatusReportId">elevStatusReport identifier</param>
    public virtual async Task<IList<elev_status_report_changed_item>> GetElevStatusReportChangedItemsByElevStatusReportIdAsync(int elevStatusReportId)
    {
        var query = from i in _erciRepository.Table
                    where i.ElevStatusReportId == elevStatusReportId
                    orderby i.Id descending
                    select i;

        // The list is empty when the report has no recorded changes.
        return await query.ToListAsync();
    }

    /// <summary>
    /// Inserts an elev status report change item
    /// </summary>
    /// <param name="elevStatusReportChangedItem">Elev status report change item</param>
    public virtual async Task InsertElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
    {
        ArgumentNullException.ThrowIfNull(elevStatusReportChangedItem);

        await _erciRepository.InsertAsync(elevStatusReportChangedItem);
    }

    /// <summary>
    /// Updates the elev status report change item
    /// </summary>
    /// <param name="elevStatusReportChangedItem">Elev status report change item</param>
    public virtual async Task UpdateElevStatusReportChangedItemAsync(elev_status_report_changed_item elevStatusReportChangedItem)
    {
        ArgumentNullException.ThrowIfNull(elevStatusReportChangedItem);

        await _erciRepository.UpdateAsync(elevStatusReportChangedItem);
    }

    #endregion

}
