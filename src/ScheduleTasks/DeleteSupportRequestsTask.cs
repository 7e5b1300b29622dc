using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Logging;
using Nop.Services.ScheduleTasks;

namespace Nop.Plugin.FenriNia.Eevator.ScheduleTasks
{
    /// <summary>
    /// Scheduled task over support requests. Its run body is empty, so a run changes no data.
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

        }
    }
}
