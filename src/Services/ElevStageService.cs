using AutoMapper;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Data;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Domain.DTO;

namespace Nop.Plugin.FenriNia.Eevator.Services;

/// <summary>
/// ElevStage service
/// </summary>
public partial class ElevStageService : IElevStageService
{
    #region Fields

    private readonly IRepository<elev_stage_detail> _elevStageDetailRepository;
    private readonly IRepository<elev_stage> _elevStageRepository;

    #endregion

    #region Ctor

    public ElevStageService(IRepository<elev_stage_detail> elevStageDetailRepository,
                            IRepository<elev_stage> elevStageRepository)
    {
        _elevStageDetailRepository = elevStageDetailRepository;
        _elevStageRepository = elevStageRepository;
    }

    #endregion

    /// <summary>
    /// Deletes an 'Etaba' stage
    /// </summary>
    /// <param name="elevStage">ElevStage</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevStageAsync(elev_stage elevStage)
    {
        await _elevStageRepository.DeleteAsync(elevStage);
    }

    /// <summary>
    /// Deletes an 'Etaba' stage detailed
    /// </summary>
    /// <param name="elevStageDetail">ElevStage</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task DeleteElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.DeleteAsync(elevStageDetail);
    }

    /// <summary>
    /// Gets all elevStages
    /// </summary>
    /// <returns>ElevStages</returns>
    public virtual async Task<IList<elev_stage>> GetAllElevStagesAsync()
    {
        // A null cache key keeps the list uncached, so every call reads the current rows,
        // including soft-delete flags set moments earlier.
        var elevStages = await _elevStageRepository.GetAllAsync(query =>
        {
            return from sc in query
                    where sc.Deleted == false 
                    select sc;
        }, cache => default);

        return elevStages;
    }

    public virtual IList<StageDto> GetAllElevStagesProjected()
    {
        // Selecting only the id and name into StageDto keeps the query light. Callers get no other
        // stage fields, and nothing is cached.
        var elevStages = GetAllProjectedOnly(_elevStageRepository, query =>
        {
            return from sc in query
                    where sc.Deleted == false
                    select new StageDto
                    {
                        Id = sc.Id,
                        Name = sc.Name,
                        ElevStageId = sc.Id
                    };
        }, cache => default);

        return elevStages;
    }

    /// <summary>
    /// The details of this stage are returned. An unknown or zero stageId gives an empty
    /// list, not null.
    /// </summary>
    public virtual IList<StageDetailDto> GetAllElevStageDetailsProjected(int stageId)
    {
        var elevStageDetails = GetAllProjectedOnly(_elevStageDetailRepository, query =>
        {
            return from sd in query
                    where sd.ElevStageId == stageId
                    select new StageDetailDto
                    {
                        id = sd.Id,
                        name = sd.StageNote
                    };
        }, cache => default);

        return elevStageDetails;
    }

    /// <summary>
    /// Gets all elevStages
    /// </summary>
    /// <returns>ElevStages</returns>
    public virtual async Task<IPagedList<elev_stage>> GetAllElevStagesAsync(bool? isWorking = null, 
                                                                            bool? isFinished = null,
                                                                            int contractId = 0,                                                                         
                                                                            DateTime? startRangeUtc = null,
                                                                            DateTime? endRangeUtc = null,
                                                                            string searchText = null, 
                                                                            int pageIndex = 0, 
                                                                            int pageSize = int.MaxValue)
    {
        // Every filter is optional and combined with AND. With the defaults the whole undeleted
        // table comes back as one page, because pageSize is int.MaxValue.
        var elevStages = await _elevStageRepository.GetAllPagedAsync(query =>
        {
            if (isWorking.HasValue)
                query = query.Where(p => p.IsWorking == isWorking.Value);

            if(isFinished.HasValue)
                query = query.Where(p => p.IsFinished == isFinished.Value);

            // Zero or a negative contractId means any contract, so a real contract id must be
            // positive.
            if (contractId > 0)
                query = query.Where(p => p.ContractId == contractId);

            // The lower bound is inclusive: a stage starting exactly at startRangeUtc is kept.
            if (startRangeUtc.HasValue)
                query = query.Where(p => startRangeUtc.Value <= p.StartDateUtc);

            // Stages with no finish date are always kept here, so stages still running fall inside
            // any end range. The bound is inclusive for finished ones.
            if (endRangeUtc.HasValue)
                query = query.Where(p => p.EndDateUtc == null || endRangeUtc.Value >= p.EndDateUtc);

            // A whitespace-only search is ignored. Otherwise the text is a substring match on
            // the stage name.
            if (!string.IsNullOrWhiteSpace(searchText))
                query = query.Where(p => p.Name.Contains(searchText));

            // The deleted filter is applied after all optional filters, so none of them can let a
            // deleted stage through. Ordering by the unique id, highest first, keeps page
            // boundaries stable between requests.
            return query.Where(p => p.Deleted == false).OrderByDescending(p => p.Id);
        }, pageIndex, pageSize);

        return elevStages;
    }

    /// <summary>
    /// Gets a elevStage
    /// </summary>
    /// <param name="elevStageId">The elevStage identifier</param>
    /// <returns>ElevStage</returns>
    public virtual async Task<elev_stage> GetElevStageByIdAsync(int elevStageId)
    {
        // The cache is bypassed so the deleted flag checked below is current.
        var elevStage = await _elevStageRepository.GetByIdAsync(elevStageId, cache => default);

        // A soft-deleted stage is reported as not found, the same as a missing id. Callers see
        // null in both cases.
        if(elevStage != null && elevStage.Deleted)
        {
            return null;
        }

        return elevStage;
    }

    public virtual async Task<elev_stage_detail> GetElevStageDetailByIdAsync(int elevStageDetailId)
    {
        var elevStageDetail = await _elevStageDetailRepository.GetByIdAsync(elevStageDetailId, cache => default);

        return elevStageDetail;
    }

    /// <summary>
    /// Inserts an 'Etaba' stage
    /// </summary>
    /// <param name="elevStage">ElevStage</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task InsertElevStageAsync(elev_stage elevStage)
    {
        await _elevStageRepository.InsertAsync(elevStage);
    }

    public virtual async Task InsertElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.InsertAsync(elevStageDetail);
    }

    /// <summary>
    /// Updates the 'Etaba' stage
    /// </summary>
    /// <param name="elevStage">ElevStage</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task UpdateElevStageAsync(elev_stage elevStage)
    {
        await _elevStageRepository.UpdateAsync(elevStage);
    }

    public virtual async Task UpdateElevStageDetailAsync(elev_stage_detail elevStageDetail)
    {
        await _elevStageDetailRepository.UpdateAsync(elevStageDetail);
    }

    /// <summary>
    /// Runs a projecting query over the repository's table and returns its rows; nothing is cached
    /// </summary>
    private static IList<TResult> GetAllProjectedOnly<TEntity, TResult>(IRepository<TEntity> repository,
        Func<IQueryable<TEntity>, IQueryable<TResult>> func, Func<IStaticCacheManager, CacheKey> getCacheKey = null)
        where TEntity : BaseEntity
    {
        return func(repository.Table).ToList();
    }
}
