/*
 * Declares the persistence contract for elev_art_maintenance records, with the same shape as the
 * install contract but without a not-finished shortcut.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtMaintenance service interface
/// </summary>
public interface IElevArtMaintenanceService
{
    Task InsertElevArtMaintenanceAsync(elev_art_maintenance elevArtMaintenance);
    Task UpdateElevArtMaintenanceAsync(elev_art_maintenance elevArtMaintenance);
    Task DeleteElevArtMaintenanceAsync(elev_art_maintenance elevArtMaintenance);
    Task<elev_art_maintenance> GetElevArtMaintenanceByIdAsync(int elevArtMaintenanceId);
    /// <summary>
    /// The nullable date bounds and maintenanceFinished flag default to null, so any of them can be
    /// left unset; pageSize defaults to int.MaxValue, asking for everything in one page.
    /// </summary>
    Task<IPagedList<elev_art_maintenance>> GetAllElevArtMaintenancesAsync(DateTime? createdFromUtc = default, DateTime? createdToUtc = default, string searchText = null, bool? maintenanceFinished = default,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
