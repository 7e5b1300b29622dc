using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Single-repository service; each method does one repository call with no validation or caching of
/// its own.
/// </summary>
public class ElevMachinePositionService : IElevMachinePositionService
{
    #region Fields

    /// <summary>
    /// Represents elev_machine_position repository
    /// </summary>
    private readonly IRepository<elev_machine_position> _elevMachinePositionRepository;

    #endregion

    #region Ctor

    public ElevMachinePositionService(IRepository<elev_machine_position> elevMachinePositionRepository)
    {
        _elevMachinePositionRepository = elevMachinePositionRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a elev_machine_position
    /// </summary>
    /// <param name="elevMachinePosition">elev_machine_position</param>
    public virtual async Task DeleteElevMachinePositionAsync(elev_machine_position elevMachinePosition)
    {
        // The row is removed straight from the table; nothing here checks whether other records
        // still point at this position.
        await _elevMachinePositionRepository.DeleteAsync(elevMachinePosition);
    }

    /// <summary>
    /// Returns all elev_machine_position as IPagedList
    /// </summary>
    /// <param name="customerId">The customer identifier</param>
    /// <param name="searchText">The search text</param>
    /// <param name="pageIndex">The page index</param>
    /// <param name="pageSize">The page size</param>
    public virtual async Task<IPagedList<elev_machine_position>> GetAllElevMachinePositionsAsync(int customerId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // Takes the rows whose name holds the search text (all rows without one), with no sort, so
        // page contents depend on the order the database returns.
        var query = from emtp in _elevMachinePositionRepository.Table
            select emtp;
        if (!string.IsNullOrEmpty(searchText))
            query = query.Where(emtp => emtp.Name.Contains(searchText));

        // Page index is zero-based: pageIndex 1 with pageSize 25 skips 25 rows and returns rows 26
        // to 50. With the default int.MaxValue page size everything comes back in one page.
        var elevMachineTypes = await query.ToPagedListAsync(pageIndex, pageSize);

        return elevMachineTypes;
    }

    /// <summary>
    /// Gets a elev_machine_position
    /// </summary>
    /// <param name="elevMachinePositionId">The elev_machine_position identifier</param>
    public virtual async Task<elev_machine_position> GetElevMachinePositionByIdAsync(int elevMachinePositionId)
    {
        // Yields null when the identifier matches no row; callers handle that case.
        return await _elevMachinePositionRepository.GetByIdAsync(elevMachinePositionId);
    }
    
    /// <summary>
    /// Inserts a elev_machine_position
    /// </summary>
    /// <param name="elevMachinePosition">elev_machine_position</param>
    public virtual async Task InsertElevMachinePositionAsync(elev_machine_position elevMachinePosition)
    {
        await _elevMachinePositionRepository.InsertAsync(elevMachinePosition);
    }

    /// <summary>
    /// Updates the elev_machine_position
    /// </summary>
    /// <param name="elevMachinePosition">elev_machine_position</param>
    public virtual async Task UpdateElevMachinePositionAsync(elev_machine_position elevMachinePosition)
    {
        // Saves all mapped columns of the given entity, so load it first rather than building one
        // with only some fields set.
        await _elevMachinePositionRepository.UpdateAsync(elevMachinePosition);
    }

    public virtual Task<elev_machine_position> GetByElevMachinePositionIdAsync(int id) => GetElevMachinePositionByIdAsync(id);

    #endregion
}
