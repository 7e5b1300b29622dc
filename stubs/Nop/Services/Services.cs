// Stand-in for the host platform's services (Nop.Services.*): settings, logging, messages, schedule tasks, plug-ins
// and widgets. Each keeps its data as rows; sending an e-mail queues it and nothing leaves the machine.
using System.ComponentModel;
using System.Globalization;
using LinqToDB;
using LinqToDB.Async;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Newtonsoft.Json;
using Nop.Core;
using Nop.Core.Configuration;
using Nop.Core.Domain.Configuration;
using Nop.Core.Domain.Logging;
using Nop.Core.Domain.Messages;
using Nop.Core.Domain.ScheduleTasks;
using Nop.Data;

namespace Nop.Services.Configuration
{
    public partial interface ISettingService
    {
        Task<T> LoadSettingAsync<T>(int storeId = 0) where T : ISettings, new();
        Task SaveSettingAsync<T>(T settings, int storeId = 0) where T : ISettings, new();
        Task<T> GetSettingByKeyAsync<T>(string key, T defaultValue = default, int storeId = 0, bool loadSharedValueIfNotFound = false);
        Task SetSettingAsync<T>(string key, T value, int storeId = 0, bool clearCache = true);
    }

    /// <summary>A setting row per property, named "{class}.{property}".</summary>
    public partial class SettingService : ISettingService
    {
        private readonly IRepository<Setting> _settingRepository;

        public SettingService(IRepository<Setting> settingRepository)
        {
            _settingRepository = settingRepository;
        }

        public async Task<T> LoadSettingAsync<T>(int storeId = 0) where T : ISettings, new()
        {
            var settings = new T();
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite))
            {
                var key = $"{typeof(T).Name}.{property.Name}".ToLowerInvariant();
                var row = await _settingRepository.Table.FirstOrDefaultAsync(s => s.Name == key && s.StoreId == storeId)
                    ?? await _settingRepository.Table.FirstOrDefaultAsync(s => s.Name == key && s.StoreId == 0);
                if (row == null)
                    continue;
                var converter = TypeDescriptor.GetConverter(property.PropertyType);
                if (converter.CanConvertFrom(typeof(string)))
                    property.SetValue(settings, converter.ConvertFromInvariantString(row.Value));
            }
            return settings;
        }

        public async Task SaveSettingAsync<T>(T settings, int storeId = 0) where T : ISettings, new()
        {
            foreach (var property in typeof(T).GetProperties().Where(p => p.CanRead && p.CanWrite))
                await SetSettingAsync($"{typeof(T).Name}.{property.Name}", property.GetValue(settings), storeId);
        }

        public async Task<T> GetSettingByKeyAsync<T>(string key, T defaultValue = default, int storeId = 0, bool loadSharedValueIfNotFound = false)
        {
            key = key.Trim().ToLowerInvariant();
            var row = await _settingRepository.Table.FirstOrDefaultAsync(s => s.Name == key && s.StoreId == storeId);
            if (row == null && loadSharedValueIfNotFound)
                row = await _settingRepository.Table.FirstOrDefaultAsync(s => s.Name == key && s.StoreId == 0);
            return row == null ? defaultValue : (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(row.Value);
        }

        public async Task SetSettingAsync<T>(string key, T value, int storeId = 0, bool clearCache = true)
        {
            key = key.Trim().ToLowerInvariant();
            var text = value == null ? string.Empty : TypeDescriptor.GetConverter(value.GetType()).ConvertToInvariantString(value);
            var row = await _settingRepository.Table.FirstOrDefaultAsync(s => s.Name == key && s.StoreId == storeId);
            if (row == null)
                await _settingRepository.InsertAsync(new Setting { Name = key, Value = text, StoreId = storeId });
            else
            {
                row.Value = text;
                await _settingRepository.UpdateAsync(row);
            }
        }
    }
}

namespace Nop.Services.Logging
{
    public partial interface ICustomerActivityService
    {
        Task<ActivityLog> InsertActivityAsync(string systemKeyword, string comment, BaseEntity entity = null);
        Task<ActivityLog> InsertActivityAsync(Core.Domain.Customers.Customer customer, string systemKeyword, string comment, BaseEntity entity = null);
    }

    public partial class CustomerActivityService : ICustomerActivityService
    {
        private readonly IRepository<ActivityLog> _activityLogRepository;
        private readonly IWorkContext _workContext;

        public CustomerActivityService(IRepository<ActivityLog> activityLogRepository, IWorkContext workContext)
        {
            _activityLogRepository = activityLogRepository;
            _workContext = workContext;
        }

        public async Task<ActivityLog> InsertActivityAsync(string systemKeyword, string comment, BaseEntity entity = null) =>
            await InsertActivityAsync(await _workContext.GetCurrentCustomerAsync(), systemKeyword, comment, entity);

        /// <summary>
        /// Every call inserts a row. The host first looks up an activity type with this keyword
        /// and, when there is none or it is disabled, returns null and logs nothing; it also stores
        /// the caller's IP address.
        /// </summary>
        public async Task<ActivityLog> InsertActivityAsync(Core.Domain.Customers.Customer customer, string systemKeyword, string comment, BaseEntity entity = null)
        {
            var log = new ActivityLog
            {
                SystemKeyword = systemKeyword, Comment = CommonHelper.EnsureMaximumLength(comment ?? string.Empty, 4000),
                CustomerId = customer?.Id ?? 0, EntityId = entity?.Id, EntityName = entity?.GetType().Name, CreatedOnUtc = DateTime.UtcNow
            };
            await _activityLogRepository.InsertAsync(log);
            return log;
        }
    }

    public partial interface ILogger
    {
        Task<Log> InsertLogAsync(LogLevel logLevel, string shortMessage, string fullMessage = "", Core.Domain.Customers.Customer customer = null);
        Task InformationAsync(string message, Exception exception = null, Core.Domain.Customers.Customer customer = null);
        Task ErrorAsync(string message, Exception exception = null, Core.Domain.Customers.Customer customer = null);
    }

    public partial class DefaultLogger : ILogger
    {
        private readonly IRepository<Log> _logRepository;

        public DefaultLogger(IRepository<Log> logRepository)
        {
            _logRepository = logRepository;
        }

        /// <summary>
        /// Each call inserts a row. The host skips messages that match its ignore-word list and
        /// also records the IP address and the page and referrer URLs.
        /// </summary>
        public async Task<Log> InsertLogAsync(LogLevel logLevel, string shortMessage, string fullMessage = "", Core.Domain.Customers.Customer customer = null)
        {
            var log = new Log { LogLevelId = (int)logLevel, ShortMessage = shortMessage, FullMessage = fullMessage, CustomerId = customer?.Id, CreatedOnUtc = DateTime.UtcNow };
            await _logRepository.InsertAsync(log);
            return log;
        }

        public Task InformationAsync(string message, Exception exception = null, Core.Domain.Customers.Customer customer = null) =>
            InsertLogAsync(LogLevel.Information, message, exception?.ToString() ?? string.Empty, customer);

        public Task ErrorAsync(string message, Exception exception = null, Core.Domain.Customers.Customer customer = null) =>
            InsertLogAsync(LogLevel.Error, message, exception?.ToString() ?? string.Empty, customer);
    }
}

namespace Nop.Services.Messages
{
    public enum NotifyType { Success, Error, Warning }

    public partial class NotifyData
    {
        public NotifyType Type { get; set; }
        public string Message { get; set; }
        public bool Encode { get; set; } = true;
    }

    public partial interface INotificationService
    {
        void SuccessNotification(string message, bool encode = true);
        void ErrorNotification(string message, bool encode = true);
        Task ErrorNotificationAsync(Exception exception, bool logException = true);
        void Notification(NotifyType type, string message, bool encode = true);
    }

    /// <summary>Notifications go to TempData under "nop.notifications"; the layout shows them.</summary>
    public partial class NotificationService : INotificationService
    {
        public const string TempDataKey = "nop.notifications";
        private readonly IHttpContextAccessor _httpContextAccessor;
        private readonly ITempDataDictionaryFactory _tempDataDictionaryFactory;
        private readonly Logging.ILogger _logger;

        public NotificationService(IHttpContextAccessor httpContextAccessor, ITempDataDictionaryFactory tempDataDictionaryFactory, Logging.ILogger logger)
        {
            _httpContextAccessor = httpContextAccessor;
            _tempDataDictionaryFactory = tempDataDictionaryFactory;
            _logger = logger;
        }

        public void Notification(NotifyType type, string message, bool encode = true)
        {
            var context = _httpContextAccessor.HttpContext;
            if (context == null)
                return;
            var tempData = _tempDataDictionaryFactory.GetTempData(context);
            var messages = tempData.ContainsKey(TempDataKey)
                ? JsonConvert.DeserializeObject<IList<NotifyData>>(tempData[TempDataKey].ToString())
                : new List<NotifyData>();
            messages.Add(new NotifyData { Type = type, Message = message, Encode = encode });
            tempData[TempDataKey] = JsonConvert.SerializeObject(messages);
        }

        public void SuccessNotification(string message, bool encode = true) => Notification(NotifyType.Success, message, encode);

        public void ErrorNotification(string message, bool encode = true) => Notification(NotifyType.Error, message, encode);

        public async Task ErrorNotificationAsync(Exception exception, bool logException = true)
        {
            if (exception == null)
                return;
            if (logException)
                await _logger.ErrorAsync(exception.Message, exception);
            ErrorNotification(exception.Message);
        }
    }

    public partial interface IMessageTemplateService
    {
        Task<IList<MessageTemplate>> GetAllMessageTemplatesAsync(int storeId = 0);
        Task<IList<MessageTemplate>> GetMessageTemplatesByNameAsync(string messageTemplateName, int? storeId = null);
        Task InsertMessageTemplateAsync(MessageTemplate messageTemplate);
        Task DeleteMessageTemplateAsync(MessageTemplate messageTemplate);
    }

    public partial class MessageTemplateService : IMessageTemplateService
    {
        private readonly IRepository<MessageTemplate> _messageTemplateRepository;

        public MessageTemplateService(IRepository<MessageTemplate> messageTemplateRepository)
        {
            _messageTemplateRepository = messageTemplateRepository;
        }

        /// <summary>
        /// storeId is ignored, so templates of every store come back. The host keeps only those
        /// mapped to the store when storeId is above zero.
        /// </summary>
        public Task<IList<MessageTemplate>> GetAllMessageTemplatesAsync(int storeId = 0) =>
            _messageTemplateRepository.GetAllAsync(q => q.OrderBy(t => t.Name));

        /// <summary>
        /// storeId is ignored here as well, whereas the host filters by store mapping when a store
        /// is given.
        /// </summary>
        public Task<IList<MessageTemplate>> GetMessageTemplatesByNameAsync(string messageTemplateName, int? storeId = null) =>
            _messageTemplateRepository.GetAllAsync(q => q.Where(t => t.Name == messageTemplateName).OrderBy(t => t.Id));

        public Task InsertMessageTemplateAsync(MessageTemplate messageTemplate) => _messageTemplateRepository.InsertAsync(messageTemplate);

        public Task DeleteMessageTemplateAsync(MessageTemplate messageTemplate) => _messageTemplateRepository.DeleteAsync(messageTemplate);
    }

    public partial interface IQueuedEmailService
    {
        Task InsertQueuedEmailAsync(QueuedEmail queuedEmail);
    }

    public partial class QueuedEmailService : IQueuedEmailService
    {
        private readonly IRepository<QueuedEmail> _queuedEmailRepository;

        public QueuedEmailService(IRepository<QueuedEmail> queuedEmailRepository)
        {
            _queuedEmailRepository = queuedEmailRepository;
        }

        public Task InsertQueuedEmailAsync(QueuedEmail queuedEmail) => _queuedEmailRepository.InsertAsync(queuedEmail);
    }
}

namespace Nop.Services.ScheduleTasks
{
    public partial interface IScheduleTask
    {
        Task ExecuteAsync();
    }

    public partial interface IScheduleTaskService
    {
        Task<ScheduleTask> GetTaskByIdAsync(int taskId);
        Task<ScheduleTask> GetTaskByTypeAsync(string type);
        Task<IList<ScheduleTask>> GetAllTasksAsync(bool showHidden = false);
        Task InsertTaskAsync(ScheduleTask task);
        Task UpdateTaskAsync(ScheduleTask task);
        Task DeleteTaskAsync(ScheduleTask task);
    }

    public partial class ScheduleTaskService : IScheduleTaskService
    {
        private readonly IRepository<ScheduleTask> _taskRepository;

        public ScheduleTaskService(IRepository<ScheduleTask> taskRepository)
        {
            _taskRepository = taskRepository;
        }

        public Task<ScheduleTask> GetTaskByIdAsync(int taskId) => _taskRepository.GetByIdAsync(taskId);

        public async Task<ScheduleTask> GetTaskByTypeAsync(string type) =>
            string.IsNullOrWhiteSpace(type) ? null : await _taskRepository.Table.FirstOrDefaultAsync(t => t.Type == type);

        public Task<IList<ScheduleTask>> GetAllTasksAsync(bool showHidden = false) =>
            _taskRepository.GetAllAsync(q => q.Where(t => showHidden || t.Enabled).OrderByDescending(t => t.Seconds));

        public Task InsertTaskAsync(ScheduleTask task) => _taskRepository.InsertAsync(task);

        public Task UpdateTaskAsync(ScheduleTask task) => _taskRepository.UpdateAsync(task);

        public Task DeleteTaskAsync(ScheduleTask task) => _taskRepository.DeleteAsync(task);
    }
}

namespace Nop.Services.Plugins
{
    public partial interface IPlugin
    {
        string GetConfigurationPageUrl();
        Task InstallAsync();
        Task UninstallAsync();
        Task UpdateAsync(string currentVersion, string targetVersion);
    }

    public abstract partial class BasePlugin : IPlugin
    {
        public virtual string GetConfigurationPageUrl() => null;

        public virtual Task InstallAsync() => Task.CompletedTask;

        public virtual Task UninstallAsync() => Task.CompletedTask;

        public virtual Task UpdateAsync(string currentVersion, string targetVersion) => Task.CompletedTask;

    }
}

namespace Nop.Services.Cms
{
    public partial interface IWidgetPlugin : Plugins.IPlugin
    {
        bool HideInWidgetList { get; }
        Task<IList<string>> GetWidgetZonesAsync();
        string GetWidgetViewComponentName(string widgetZone);
    }
}
