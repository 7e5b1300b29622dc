/*
 * Scheduled cleanup that removes every support request whose last activity is more than one year
 * before the run, then logs how many rows were deleted.
 */
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Logging;
using Nop.Services.ScheduleTasks;

namespace Nop.Plugin.FenriNia.Eevator.ScheduleTasks
{
    /// <summary>
    /// Scheduled task over support requests: deletes those not updated for a year.
    /// </summary>
    public class DeleteSupportRequestsTask : IScheduleTask
    {
        private readonly IRepository<support_request> _repository;
        private readonly ILogger _logger;

        public DeleteSupportRequestsTask(
                  IRepository<support_request> repository,
                  ILogger logger
            )
        {
            _repository = repository;
            _logger = logger;
        }
        public virtual async Task ExecuteAsync()
        {
            var olderThan = DateTime.UtcNow.AddYears(-1);
            // A request that was never updated is judged by its creation time. One created two
            // years ago but updated last month stays, because UpdatedOnUtc takes precedence over
            // CreatedOnUtc.
            var deleted = await _repository.DeleteAsync(request => (request.UpdatedOnUtc ?? request.CreatedOnUtc) < olderThan);

            await _logger.InformationAsync($"{deleted} support requests deleted");
        }
    }
}
