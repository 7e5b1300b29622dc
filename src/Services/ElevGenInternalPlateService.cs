/*
 * Wraps the single injected repository for elev_gen_internal_plate rows, with no other state.
 * Insert, update, delete and lookup by identifier hand their argument straight to the repository
 * and await it. Listing builds a query over the table, narrows it by name when search text is
 * given, and pages the result.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public class ElevGenInternalPlateService : IElevGenInternalPlateService
{
    #region Fields

    /// <summary>
    /// Represents elev_gen_internal_plate repository
    /// </summary>
    private readonly IRepository<elev_gen_internal_plate> _elevGenInternalPlateRepository;

    #endregion

    #region Ctor

    public ElevGenInternalPlateService(IRepository<elev_gen_internal_plate> elevGenInternalPlateRepository)
    {
        _elevGenInternalPlateRepository = elevGenInternalPlateRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a elev_gen_internal_plate
    /// </summary>
    /// <param name="elevGenInternalPlate">elev_gen_internal_plate</param>
    public virtual async Task DeleteElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate)
    {
        await _elevGenInternalPlateRepository.DeleteAsync(elevGenInternalPlate);
    }

    /// <summary>
    /// Returns all elev_gen_internal_plate
    /// </summary>
    /// <param name="searchText">The search text</param>
    /// <param name="pageIndex">The page index</param>
    /// <param name="pageSize">The page size</param>
    public virtual async Task<IPagedList<elev_gen_internal_plate>> GetAllElevGenInternalPlatesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The query starts as every row in the table, with no ordering applied. Page contents
        // therefore follow whatever order the database returns.
        var query = from egip in _elevGenInternalPlateRepository.Table
            select egip;
        // Null, empty or whitespace-only text such as "  " skips the filter, so all rows are
        // listed. Any other text keeps the rows whose Name contains it.
        if (!string.IsNullOrWhiteSpace(searchText))
            query = query.Where(egip => egip.Name.Contains(searchText));
        
        // With the defaults, page 0 and size int.MaxValue, every matching row comes back on a
        // single page.
        var elevGenInternalPlates = await query.ToPagedListAsync(pageIndex, pageSize);

        return elevGenInternalPlates;
    }

    /// <summary>
    /// Gets a elev_gen_internal_plate
    /// </summary>
    /// <param name="elevGenInternalPlateId">The elev_gen_internal_plate identifier</param>
    public virtual async Task<elev_gen_internal_plate> GetElevGenInternalPlateByIdAsync(int elevGenInternalPlateId)
    {
        return await _elevGenInternalPlateRepository.GetByIdAsync(elevGenInternalPlateId);
    }
    
    /// <summary>
    /// Inserts a elev_gen_internal_plate
    /// </summary>
    /// <param name="elevGenInternalPlate">elev_gen_internal_plate</param>
    public virtual async Task InsertElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate)
    {
        await _elevGenInternalPlateRepository.InsertAsync(elevGenInternalPlate);
    }

    /// <summary>
    /// Updates the elev_gen_internal_plate
    /// </summary>
    /// <param name="elevGenInternalPlate">elev_gen_internal_plate</param>
    public virtual async Task UpdateElevGenInternalPlateAsync(elev_gen_internal_plate elevGenInternalPlate)
    {
        await _elevGenInternalPlateRepository.UpdateAsync(elevGenInternalPlate);
    }

    /// <summary>
    /// This is an alias that only delegates to GetElevGenInternalPlateByIdAsync, so both lookups
    /// return the same result for the same identifier.
    /// </summary>
    public virtual Task<elev_gen_internal_plate> GetByElevGenInternalPlateIdAsync(int id) => GetElevGenInternalPlateByIdAsync(id);

    #endregion
}
