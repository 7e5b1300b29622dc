/*
 * Declares the persistence contract for elev_art_preparationwork records and, in the same
 * interface, CRUD for their elev_art_preparationwork_detail rows.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevArtPreparationWork service interface
/// </summary>
public interface IElevArtPreparationWorkService
{
    Task InsertElevArtPreparationWorkAsync(elev_art_preparationwork elevArtPreparationWork);
    Task UpdateElevArtPreparationWorkAsync(elev_art_preparationwork elevArtPreparationWork);
    Task DeleteElevArtPreparationWorkAsync(elev_art_preparationwork elevArtPreparationWork);
    Task<elev_art_preparationwork> GetElevArtPreparationWorkByIdAsync(int elevArtPreparationWorkId);
    /// <summary>
    /// Paging defaults to page 0 with int.MaxValue rows, so leaving both out asks for one page
    /// holding every match.
    /// </summary>
    Task<IPagedList<elev_art_preparationwork>> GetAllElevArtPreparationWorksAsync(string searchText = null,
    int pageIndex = 0, int pageSize = int.MaxValue);

    /// <summary>
    /// These four detail members have the same signatures as those in
    /// IElevArtPreparationWorkDetailService, so one class implementing both interfaces can satisfy
    /// each pair with a single public method.
    /// </summary>
    Task InsertElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail);
    Task UpdateElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail);
    Task DeleteElevArtPreparationWorkDetailAsync(elev_art_preparationwork_detail elevArtPreparationWorkDetail);
    Task<elev_art_preparationwork_detail> GetElevArtPreparationWorkDetailByIdAsync(int elevArtPreparationWorkDetailId);
}
