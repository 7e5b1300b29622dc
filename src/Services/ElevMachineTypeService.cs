using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Thin wrapper over one repository; each method is a single call with no checks added.
/// </summary>
public class ElevMachineTypeService : IElevMachineTypeService
{
    #region Fields

    /// <summary>
    /// Represents elev_machine_type repository
    /// </summary>
    private readonly IRepository<elev_machine_type> _elevMachineTypeRepository;

    #endregion

    #region Ctor

    public ElevMachineTypeService(IRepository<elev_machine_type> elevMachineTypeRepository)
    {
        _elevMachineTypeRepository = elevMachineTypeRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a elev_machine_type
    /// </summary>
    /// <param name="elevMachineType">elev_machine_type</param>
    public virtual async Task DeleteElevMachineTypeAsync(elev_machine_type elevMachineType)
    {
        // The row is removed directly; this method does not check other records that may reference
        // the type.
        await _elevMachineTypeRepository.DeleteAsync(elevMachineType);
    }

    /// <summary>
    /// Returns all elev_machine_type
    /// </summary>
    /// <param name="searchText">The search text</param>
    /// <param name="pageIndex">The page index</param>
    /// <param name="pageSize">The page size</param>
    public virtual async Task<IPagedList<elev_machine_type>> GetAllElevMachineTypesAsync(string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // Reads the rows whose name holds the search text (all rows without one) unsorted, so page
        // membership depends on database order.
        var query = from emt in _elevMachineTypeRepository.Table
            select emt;
        if (!string.IsNullOrEmpty(searchText))
            query = query.Where(emt => emt.Name.Contains(searchText));
        
        // Page index is zero-based: pageIndex 0 with pageSize 50 returns the first 50 rows. The
        // int.MaxValue default returns all rows in one page.
        var elevMachineTypes = await query.ToPagedListAsync(pageIndex, pageSize);

        return elevMachineTypes;
    }

    /// <summary>
    /// Gets a elev_machine_type
    /// </summary>
    /// <param name="elevMachineTypeId">The elev_machine_type identifier</param>
    public virtual async Task<elev_machine_type> GetElevMachineTypeByIdAsync(int elevMachineTypeId)
    {
        // Null comes back when no row has this identifier.
        return await _elevMachineTypeRepository.GetByIdAsync(elevMachineTypeId);
    }
    
    /// <summary>
    /// Inserts a elev_machine_type
    /// </summary>
    /// <param name="elevMachineType">elev_machine_type</param>
    public virtual async Task InsertElevMachineTypeAsync(elev_machine_type elevMachineType)
    {
        await _elevMachineTypeRepository.InsertAsync(elevMachineType);
    }

    /// <summary>
    /// Updates the elev_machine_type
    /// </summary>
    /// <param name="elevMachineType">elev_machine_type</param>
    public virtual async Task UpdateElevMachineTypeAsync(elev_machine_type elevMachineType)
    {
        await _elevMachineTypeRepository.UpdateAsync(elevMachineType);
    }

    public virtual Task<elev_machine_type> GetByIdAsync(int id) => GetElevMachineTypeByIdAsync(id);

    public virtual Task InsertAsync(elev_machine_type elevMachineType) => InsertElevMachineTypeAsync(elevMachineType);

    public virtual Task UpdateAsync(elev_machine_type elevMachineType) => UpdateElevMachineTypeAsync(elevMachineType);

    public virtual Task DeleteAsync(elev_machine_type elevMachineType) => DeleteElevMachineTypeAsync(elevMachineType);

    #endregion
}
