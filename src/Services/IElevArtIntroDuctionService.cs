/*
 * Declares the asynchronous persistence contract for elev_art_introduction records: insert, update
 * and delete take the entity, lookup takes its int id, and the listing pages results filtered by
 * an optional searchText.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtIntroDuction service interface
/// </summary>
public interface IElevArtIntroDuctionService
{
    Task InsertElevArtIntroDuctionAsync(elev_art_introduction elevArtIntroDuction);
    Task UpdateElevArtIntroDuctionAsync(elev_art_introduction elevArtIntroDuction);
    Task DeleteElevArtIntroDuctionAsync(elev_art_introduction elevArtIntroDuction);
    Task<elev_art_introduction> GetElevArtIntroDuctionByIdAsync(int elevArtIntroDuctionId);
    Task<IPagedList<elev_art_introduction>> GetAllElevArtIntroDuctionsAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
