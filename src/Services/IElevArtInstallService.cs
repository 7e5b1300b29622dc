/*
 * Declares the persistence contract for elev_art_install records: entity-based insert, update and
 * delete, lookup by id, an unpaged list of not-finished installs, and a filtered, paged listing.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtInstall service interface
/// </summary>
public interface IElevArtInstallService
{
    Task InsertElevArtInstallAsync(elev_art_install elevArtInstall);
    Task UpdateElevArtInstallAsync(elev_art_install elevArtInstall);
    Task DeleteElevArtInstallAsync(elev_art_install elevArtInstall);
    Task<elev_art_install> GetElevArtInstallByIdAsync(int elevArtInstallId);

    Task<IList<elev_art_install>> GetElevArtInstallsNotFinishedAsync();

    /// <summary>
    /// Every filter defaults to null, so a caller may leave any unset, and the paging defaults ask
    /// for page 0 with a page size of int.MaxValue.
    /// </summary>
    Task<IPagedList<elev_art_install>> GetAllElevArtInstallAsync(DateTime? createdFromUtc = default, DateTime? createdToUtc = default, string searchText = null, bool? installFinished = default,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
