/*
 * Stores elevator finishings through a single repository and publishes an entity event after each
 * insert, update and delete. No cache is involved, so every read goes straight to the repository.
 */
using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Events;

namespace Nop.Plugin.FenriNia.Eevator.Services;

public partial class ElevFinishingService : IElevFinishingService
{
    #region Fields

    private readonly IRepository<elev_finishing> _elevFinishingRepository;
    private readonly IEventPublisher _eventPublisher;

    #endregion

    #region Ctor

    public ElevFinishingService(IRepository<elev_finishing> elevFinishingRepository,
                                IEventPublisher eventPublisher)
    {
        _elevFinishingRepository = elevFinishingRepository;
        _eventPublisher = eventPublisher;
    }

    #endregion

    /// <summary>
    /// The event is published only after the repository delete returns, so if the delete throws, no
    /// event is raised.
    /// </summary>
    public virtual async Task DeleteElevFinishingAsync(elev_finishing elevFinishing)
    {
        if (elevFinishing == null)
            throw new ArgumentNullException(nameof(elevFinishing));

        await _elevFinishingRepository.DeleteAsync(elevFinishing);

        //event notification
        await _eventPublisher.EntityDeletedAsync(elevFinishing);
    }

    public virtual async Task<IPagedList<elev_finishing>> GetAllElevFinishingsAsync(string searchText = null,
        int pageIndex = 0, int pageSize = int.MaxValue)
    {
        // The search matches the name exactly, not as a substring. A
        // null or empty text returns every finishing, unordered.
        if(!string.IsNullOrEmpty(searchText))
            return await _elevFinishingRepository.GetAllPagedAsync(query => query.Where(a => a.Name == searchText), pageIndex, pageSize);
        else
            return await _elevFinishingRepository.GetAllPagedAsync(query => query, pageIndex, pageSize);
    }

    public virtual async Task<elev_finishing> GetElevFinishingByIdAsync(int elevFinishingId)
    {
        // Id 0 returns null without touching the repository; other ids use the repository lookup
        // without passing a cache key.
        return elevFinishingId == 0 ? null : await _elevFinishingRepository.GetByIdAsync(elevFinishingId);
    }

    public virtual async Task InsertElevFinishingAsync(elev_finishing elevFinishing)
    {
        if (elevFinishing == null)
            throw new ArgumentNullException(nameof(elevFinishing));

        // The insert event follows the repository call, so handlers receive the entity only after
        // the repository has processed it.
        await _elevFinishingRepository.InsertAsync(elevFinishing);

        //event notification
        await _eventPublisher.EntityInsertedAsync(elevFinishing);
    }

    public virtual async Task UpdateElevFinishingAsync(elev_finishing elevFinishing)
    {
        if (elevFinishing == null)
            throw new ArgumentNullException(nameof(elevFinishing));

        // As with insert and delete, a failing update throws before the event, so handlers only
        // hear about completed writes.
        await _elevFinishingRepository.UpdateAsync(elevFinishing);

        //event notification
        await _eventPublisher.EntityUpdatedAsync(elevFinishing);
    }
}
