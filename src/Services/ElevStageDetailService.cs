using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LinqToDB;
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents the elev_stage_detail service implementation
/// </summary>
public partial class ElevStageDetailService : IElevStageDetailService
{
    #region Fields

    private readonly IRepository<elev_stage_detail> _elevStageDetailRepository;

    #endregion

    #region Ctor

    public ElevStageDetailService(IRepository<elev_stage_detail> elevStageDetailRepository)
    {
        _elevStageDetailRepository = elevStageDetailRepository;
    }

    #endregion

    #region Methods    

    /// <summary>
    /// Deletes a elev_stage_detail
    /// </summary>
    /// <param name="elevStageDetail">The elev_stage_detail</param>
    public virtual async Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.DeleteAsync(elevStageDetail);
    }

    /// <summary>
    /// Deletes all elev_stage_details
    /// </summary>
    /// <param name="elevStage">Elevator stage id</param>
    public virtual async Task DeleteElevStageDetailsAsync(int elevStage)
    {
        // Details are loaded first and removed one at a time, so each removal goes through the
        // single-delete method and any override of it; a stage with no details deletes nothing and
        // raises no error.
        var elevStageDetails = await GetElevStageDetailsByElevStageIdAsync(elevStage);
        foreach (var elevStageDetail in elevStageDetails)
        {
            // Each removal is awaited in turn, so a failure part way leaves the earlier details
            // already deleted and the later ones in place.
            await DeleteElevStageDetailAsync(elevStageDetail);
        }
    }

    /// <summary>
    /// Gets a elev_stage_detail 
    /// </summary>
    /// <param name="elevStageDetailId">The elev_stage_detail identifier</param>
    /// <returns>elev_stage_detail</returns>
    public virtual async Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId)
    {
        return await _elevStageDetailRepository.GetByIdAsync(elevStageDetailId);
    }

    /// <summary>
    /// Gets all elev_stage_details
    /// </summary>
    /// <param name="elevStageId">Elevator stage id</param>
    /// <returns>List of elev_stage_details</returns>
    public virtual async Task<IList<elev_stage_detail>> GetElevStageDetailsByElevStageIdAsync(int elevStageId)
    {
        // Ordering by id returns the details of a stage in the order they were inserted, assuming
        // ids only grow.
        var query = from cr in _elevStageDetailRepository.Table
                    where cr.ElevStageId == elevStageId
                    orderby cr.Id
                    select cr;
        
        return await query.ToListAsync();
    }

    /// <summary>
    /// Gets all elev_stage_details
    /// </summary>
    /// <returns>List of elev_stage_details</returns>
    public virtual async Task<IList<elev_stage_detail>> GetElevStageDetailsAsync()
    {
        // This loads every detail of every stage into memory with no paging or filter, so its cost
        // grows with the whole table.
        var query = from cr in _elevStageDetailRepository.Table
                    orderby cr.Id
                    select cr;
        return await query.ToListAsync();
    }

    /// <summary>
    /// Inserts a elev_stage_detail
    /// </summary>
    /// <param name="elevStageDetail">The elev_stage_detail</param>
    public virtual async Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.InsertAsync(elevStageDetail);
    }

    /// <summary>
    /// Updates the elev_stage_detail
    /// </summary>
    /// <param name="elevStageDetail">The elev_stage_detail</param>
    public virtual async Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.UpdateAsync(elevStageDetail);
    }    
    #endregion
}
