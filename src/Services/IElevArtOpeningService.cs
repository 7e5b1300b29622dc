/*
 * Declares asynchronous insert, update, delete, by-id lookup and a searchable paged listing for
 * elev_art_opening records; omitting pageIndex and pageSize asks for page 0 with int.MaxValue
 * rows.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtOpening service interface
/// </summary>
public interface IElevArtOpeningService
{
    Task InsertElevArtOpeningAsync(elev_art_opening elevArtOpening);
    Task UpdateElevArtOpeningAsync(elev_art_opening elevArtOpening);
    Task DeleteElevArtOpeningAsync(elev_art_opening elevArtOpening);
    Task<elev_art_opening> GetElevArtOpeningByIdAsync(int elevArtOpeningId);
    Task<IPagedList<elev_art_opening>> GetAllElevArtOpeningsAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);
}
