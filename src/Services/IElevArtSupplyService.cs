/*
 * Declares the persistence contract for elev_art_supply records with the same member shape as the
 * install contract: entity CRUD, lookup by id, an unpaged not-finished list and a filtered paged
 * listing.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtSupply service interface
/// </summary>
public interface IElevArtSupplyService
{
    Task InsertElevArtSupplyAsync(elev_art_supply elevArtSupply);
    Task UpdateElevArtSupplyAsync(elev_art_supply elevArtSupply);
    Task DeleteElevArtSupplyAsync(elev_art_supply elevArtSupply);
    Task<elev_art_supply> GetElevArtSupplyByIdAsync(int elevArtSupplyId);

    /// <summary>
    /// Takes no arguments and returns a plain IList rather than a paged one.
    /// </summary>
    Task<IList<elev_art_supply>> GetElevArtSupplysNotFinishedAsync();

    Task<IPagedList<elev_art_supply>> GetAllElevArtSupplysAsync(DateTime? createdFromUtc = default, DateTime? createdToUtc = default, string searchText = null, bool? supplyFinished = default,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
