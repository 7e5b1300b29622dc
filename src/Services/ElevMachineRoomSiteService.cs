using Nop.Core.Domain.Customers;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Takes a customer repository next to the site repository, but only the site repository is used by
/// these methods.
/// </summary>
public class ElevMachineRoomSiteService : IElevMachineRoomSiteService
{
    #region Fields

    /// <summary>
    /// Represents Customer repository
    /// </summary>
    private readonly IRepository<Customer> _customerRepository;
    
    /// <summary>
    /// Represents elev_machine_room_site repository
    /// </summary>
    private readonly IRepository<elev_machine_room_site> _elevMachineRoomSiteRepository;

    #endregion

    #region Ctor

    /// <summary>
    /// Both repositories come from dependency injection; the argument order here differs from the
    /// field order above and must match whatever registers or builds this type.
    /// </summary>
    public ElevMachineRoomSiteService(IRepository<elev_machine_room_site> elevMachineRoomSiteRepository,
        IRepository<Customer> customerRepository)
    {
        _elevMachineRoomSiteRepository = elevMachineRoomSiteRepository;
        _customerRepository = customerRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Deletes a elev_machine_room_site
    /// </summary>
    /// <param name="elevMachineRoomSite">elev_machine_room_site</param>
    public virtual async Task DeleteElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite)
    {
        // Deletes the row outright; references from other records are not checked here.
        await _elevMachineRoomSiteRepository.DeleteAsync(elevMachineRoomSite);
    }
    
    /// <summary>
    /// Returns all elev_machine_room_site
    /// </summary>
    /// <param name="customerId">The customer identifier</param>
    /// <param name="searchText">The search text</param>
    /// <param name="pageIndex">The page index</param>
    /// <param name="pageSize">The page size</param>
    public virtual async Task<IPagedList<elev_machine_room_site>> GetAllElevMachineRoomSitesAsync(int customerId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The site rows whose name holds the search text (all rows without one) are selected with
        // no ordering, so paging follows the database's row order.
        var query = from mrs in _elevMachineRoomSiteRepository.Table
            select mrs;
        if (!string.IsNullOrEmpty(searchText))
            query = query.Where(mrs => mrs.Name.Contains(searchText));

        // Page index is zero-based: pageIndex 3 with pageSize 10 skips 30 rows and returns rows 31
        // to 40. The int.MaxValue default returns the full table as a single page.
        var elevMachineRoomSites = await query.ToPagedListAsync(pageIndex, pageSize);

        return elevMachineRoomSites;
    }

    /// <summary>
    /// Gets a elev_machine_room_site
    /// </summary>
    /// <param name="elevMachineRoomSiteId">The Machine Room Site identifier</param>
    public virtual async Task<elev_machine_room_site> GetElevMachineRoomSiteByIdAsync(int elevMachineRoomSiteId)
    {
        // Returns null when no site has this identifier.
        return await _elevMachineRoomSiteRepository.GetByIdAsync(elevMachineRoomSiteId);
    }

    /// <summary>
    /// Inserts a elev_machine_room_site
    /// </summary>
    /// <param name="elevMachineRoomSite">elev_machine_room_site</param>
    public virtual async Task InsertElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite)
    {
        await _elevMachineRoomSiteRepository.InsertAsync(elevMachineRoomSite);
    }

    /// <summary>
    /// Updates the elev_machine_room_site
    /// </summary>
    /// <param name="elevMachineRoomSite">elev_machine_room_site</param>
    public virtual async Task UpdateElevMachineRoomSiteAsync(elev_machine_room_site elevMachineRoomSite)
    {
        // All mapped columns are written from the passed entity, so pass a loaded record, not a
        // partial one.
        await _elevMachineRoomSiteRepository.UpdateAsync(elevMachineRoomSite);
    }

    public virtual Task<elev_machine_room_site> GetByIdAsync(int id) => GetElevMachineRoomSiteByIdAsync(id);

    public virtual Task InsertAsync(elev_machine_room_site elevMachineRoomSite) => InsertElevMachineRoomSiteAsync(elevMachineRoomSite);

    public virtual Task UpdateAsync(elev_machine_room_site elevMachineRoomSite) => UpdateElevMachineRoomSiteAsync(elevMachineRoomSite);

    public virtual Task DeleteAsync(elev_machine_room_site elevMachineRoomSite) => DeleteElevMachineRoomSiteAsync(elevMachineRoomSite);

    #endregion
}
