/*
 * Declares a detail-only contract for elev_art_preparationwork_detail rows, separate from the
 * parent work service, with lookups by id, by parent id and unfiltered, plus single and by-parent
 * deletion.
 */
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public interface IElevArtPreparationWorkDetailService
{
    /// <summary>
    /// Removes one detail row passed as an entity; the plural delete below takes a parent
    /// identifier instead.
    /// </summary>
    Task DeleteElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail aWorkDetail);

    /// <summary>
    /// Deletes elevArtPreparationWork details
    /// </summary>
    /// <param name="elevArtPreparationWork">ElevArtPreparationWork identifier</param>
    Task DeleteElevArtPreparationWorkDetailsAsync(int elevArtPreparationWork);

    Task<elev_art_preparationwork_detail> GetElevArtPreparationWorkDetailByIdAsync(int elevArtPreparationWorkDetailId);

    /// <summary>
    /// Gets elevArtPreparationWork details
    /// </summary>
    /// <param name="elevArtPreparationWorkId">ElevArtPreparationWork identifier</param>
    /// <returns>elevArtPreparationWork details</returns>
    Task<IList<elev_art_preparationwork_detail>> GetElevArtPreparationWorkDetailsByElevArtPreparationWorkIdAsync(int elevArtPreparationWorkId);

    /// <summary>
    /// Returns every detail row as an unpaged IList, with no filter parameter.
    /// </summary>
    Task<IList<elev_art_preparationwork_detail>> GetElevArtPreparationWorkDetailsAsync();

    Task InsertElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail aWorkDetail);

    Task UpdateElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail aWorkDetail);
}
