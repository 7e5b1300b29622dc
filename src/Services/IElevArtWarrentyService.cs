/*
 * Declares persistence for elev_art_warrenty records: entity CRUD, lookup by id, an unpaged
 * not-finished list and a paged listing.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtWarrenty service interface
/// </summary>
public interface IElevArtWarrentyService
{
    Task InsertElevArtWarrentyAsync(elev_art_warrenty elevArtWarrenty);
    Task UpdateElevArtWarrentyAsync(elev_art_warrenty elevArtWarrenty);
    Task DeleteElevArtWarrentyAsync(elev_art_warrenty elevArtWarrenty);
    Task<elev_art_warrenty> GetElevArtWarrentyByIdAsync(int elevArtWarrentyId);

    Task<IList<elev_art_warrenty>> GetElevArtWarrentysNotFinishedAsync();

    /// <summary>
    /// Unlike the single finished flag of the install and supply listings, this one takes two
    /// independent nullable flags, warrentyMachineFinished and warrentyOtherPartsFinished, each
    /// defaulting to null.
    /// </summary>
    Task<IPagedList<elev_art_warrenty>> GetAllElevArtWarrentysAsync(DateTime? createdFromUtc = default, DateTime? createdToUtc = default, string searchText = null, bool? warrentyMachineFinished = default,
    bool? warrentyOtherPartsFinished = default,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
