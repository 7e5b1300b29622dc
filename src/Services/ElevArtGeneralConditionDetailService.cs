/*
 * Stores and reads elev_art_general_condition_detail rows through one injected repository, which
 * every method uses and which holds no other shared state. Single-row insert, update, delete and
 * lookup by id pass straight to the repository. List reads either return every row ordered by Id
 * or filter by the parent ElevArtGeneralConditionId. A bulk delete removes all details of one
 * parent by first loading them and then deleting that list, so it needs no call order beyond
 * having the parent id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev_art_general_condition_detail service implementation
/// </summary>
public partial class ElevArtGeneralConditionDetailService : IElevArtGeneralConditionDetailService
{
    #region Fields

    /// <summary>
    /// Set once in the constructor and never reassigned; each query below starts from its Table.
    /// </summary>
    private readonly IRepository<elev_art_general_condition_detail> _elevArtGeneralConditionDetailRepository;

    #endregion

    #region Ctor

    public ElevArtGeneralConditionDetailService(IRepository<elev_art_general_condition_detail> elevArtGeneralConditionDetailRepository)
    {
        _elevArtGeneralConditionDetailRepository = elevArtGeneralConditionDetailRepository;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Inserts a elev_art_general_condition_detail
    /// </summary>
    /// <param name="elevArtGeneralConditionDetail">elev_art_general_condition_detail</param>
    public virtual async Task InsertElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail)
    {
        await _elevArtGeneralConditionDetailRepository.InsertAsync(elevArtGeneralConditionDetail);
    }

    /// <summary>
    /// Updates the elev_art_general_condition_detail
    /// </summary>
    /// <param name="elevArtGeneralConditionDetail">elev_art_general_condition_detail</param>
    public virtual async Task UpdateElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail)
    {
        await _elevArtGeneralConditionDetailRepository.UpdateAsync(elevArtGeneralConditionDetail);
    }

    /// <summary>
    /// Deletes a elev_art_general_condition_detail
    /// </summary>
    /// <param name="elevArtGeneralConditionDetail">elev_art_general_condition_detail</param>
    public virtual async Task DeleteElevArtGeneralConditionDetailAsync(elev_art_general_condition_detail elevArtGeneralConditionDetail)
    {
        await _elevArtGeneralConditionDetailRepository.DeleteAsync(elevArtGeneralConditionDetail);
    }

    /// <summary>
    /// Gets a elev_art_general_condition_detail
    /// </summary>
    /// <param name="elevArtGeneralConditionDetailId">elev_art_general_condition_detail identifier</param>
    /// <returns>elev_art_general_condition_detail</returns>
    public virtual async Task<elev_art_general_condition_detail> GetElevArtGeneralConditionDetailByIdAsync(int elevArtGeneralConditionDetailId)
    {
        return await _elevArtGeneralConditionDetailRepository.GetByIdAsync(elevArtGeneralConditionDetailId);
    }

    /// <summary>
    /// Gets all elev_art_general_condition_details
    /// </summary>
    /// <returns>elev_art_general_condition_details</returns>
    public virtual async Task<IList<elev_art_general_condition_detail>> GetElevArtGeneralConditionDetailsAsync()
    {
        // No filter is applied, so every detail row is loaded into memory; ordering by Id keeps
        // the result order stable between calls.
        var query = from p in _elevArtGeneralConditionDetailRepository.Table
                    orderby p.Id
                    select p;

        var elevArtGeneralConditionDetails = await query.ToListAsync();

        return elevArtGeneralConditionDetails;
    }

    /// <summary>
    /// The parameter is matched against ElevArtGeneralConditionId, so it is the parent's id; every
    /// detail with that parent is loaded, then the whole list goes to the repository's list
    /// overload of DeleteAsync. With no matching rows the list handed over is empty.
    /// </summary>
    public virtual async Task DeleteElevArtGeneralConditionDetailsAsync(int elevArtGeneralCondition)
    {
        var query = from p in _elevArtGeneralConditionDetailRepository.Table
                    select p;

        var elevArtGeneralConditionDetails = await query.Where(p => p.ElevArtGeneralConditionId == elevArtGeneralCondition).ToListAsync();

        await _elevArtGeneralConditionDetailRepository.DeleteAsync(elevArtGeneralConditionDetails.ToList());
    }

    /// <summary>
    /// Unlike the unfiltered list above, no ordering is applied here, so rows come back in whatever
    /// order the database yields; an id with no details gives an empty list.
    /// </summary>
    public virtual async Task<IList<elev_art_general_condition_detail>> GetElevArtGeneralConditionDetailsByElevArtGeneralConditionIdAsync(int elevArtGeneralConditionId)
    {
        var query = from p in _elevArtGeneralConditionDetailRepository.Table
                    select p;

        var elevArtGeneralConditionDetails = await query.Where(p => p.ElevArtGeneralConditionId == elevArtGeneralConditionId).ToListAsync();

        return elevArtGeneralConditionDetails;
    }

    #endregion
}
