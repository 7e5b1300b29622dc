using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// Represents a ElevStageStop service
/// </summary>
public partial class ElevStageStopService : IElevStageStopService
{
    #region Fields

    private readonly IRepository<elev_stage_stop> _elevStageStopRepository;

    #endregion

    #region Ctor

    public ElevStageStopService(IRepository<elev_stage_stop> elevStageStopRepository)
    {
        _elevStageStopRepository = elevStageStopRepository;
    }

    #endregion

    /// <summary>
    /// Deletes a ElevStage stop
    /// </summary>
    /// <param name="elevStageStop">ElevStageStop</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevStageStopAsync(elev_stage_stop elevStageStop)
    {
        await _elevStageStopRepository.DeleteAsync(elevStageStop);
    }

    /// <summary>
    /// Gets all ElevStage stops
    /// </summary>
    /// <returns>ElevStage stops</returns>
    public virtual async Task<IPagedList<elev_stage_stop>> GetAllElevStageStopAsync(int stageDetailId = 0, int stopReasonId = 0,
        DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int pageIndex = 0, int pageSize = int.MaxValue)
    {
        var elevStageStops = await _elevStageStopRepository.GetAllPagedAsync(query =>
        {
            // Zero means any stage detail. Only positive ids filter.
            if (stageDetailId > 0)
                query = query.Where(q => q.StageId == stageDetailId);

            // Zero means any stop reason.
            if (stopReasonId > 0)
                query = query.Where(q => q.StopReasonId == stopReasonId);

            // The lower bound is inclusive and the upper bound below is exclusive, so the ranges
            // are half-open. Querying midnight to the next midnight, then that midnight onward,
            // counts a stop starting exactly at midnight once.
            if (createdFromUtc.HasValue)
                query = query.Where(q => createdFromUtc.Value <= q.StopDateUtc);

            if (createdToUtc.HasValue)
                query = query.Where(q => createdToUtc.Value > q.StopDateUtc);

            // Newest stops come first. Stops sharing a start time have no fixed order, so paging
            // among them can shift between calls.
            return query.OrderByDescending(q => q.StopDateUtc);
        }, pageIndex, pageSize);

        return elevStageStops;
    }

    /// <summary>
    /// Gets a ElevStage stop
    /// </summary>
    /// <param name="elevStageStopId">The ElevStage stop identifier</param>
    /// <returns>ElevStage stop</returns>
    public virtual async Task<elev_stage_stop> GetElevStageStopByIdAsync(int elevStageStopId)
    {
        var elevStageStop = await _elevStageStopRepository.GetByIdAsync(elevStageStopId, cache => default);

        return elevStageStop;
    }

    /// <summary>
    /// Inserts a ElevStage stop
    /// </summary>
    /// <param name="elevStageStop">ElevStage stop</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task InsertElevStageStopAsync(elev_stage_stop elevStageStop)
    {
        await _elevStageStopRepository.InsertAsync(elevStageStop);
    }

    /// <summary>
    /// Updates the ElevStage stop
    /// </summary>
    /// <param name="elevStageStop">ElevStage stop</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task UpdateElevStageStopAsync(elev_stage_stop elevStageStop)
    {
        await _elevStageStopRepository.UpdateAsync(elevStageStop);
    }
}
