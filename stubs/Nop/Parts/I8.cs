// Stands in for the host platform: members that the quote and installation contract screens (helper I8) call,
// written from how they are called.
using Nop.Core;

namespace Nop.Core.Domain.Customers
{
    public static partial class NopCustomerDefaults
    {
        /// <summary>Generic-attribute keys of the customer's first name and language (the older attribute form).</summary>
        public static string FirstNameAttribute => "FirstName";
        public static string LanguageIdAttribute => "LanguageId";
    }
}

namespace Nop.Services.Common
{
    public partial interface IGenericAttributeService
    {
        /// <summary>The attribute of any entity, in the one-type-argument form.</summary>
        Task<TPropType> GetAttributeAsync<TPropType>(BaseEntity entity, string key, int storeId = 0, TPropType defaultValue = default);
    }

    public partial class GenericAttributeService
    {
        public Task<TPropType> GetAttributeAsync<TPropType>(BaseEntity entity, string key, int storeId = 0, TPropType defaultValue = default) =>
            GetAttributeAsync<BaseEntity, TPropType>(entity, key, storeId, defaultValue);
    }
}

namespace Nop.Services.Helpers
{
    public partial interface IDateTimeHelper
    {
        /// <summary>The current user's time zone (the stand-in's users keep UTC).</summary>
        Task<TimeZoneInfo> GetCurrentTimeZoneAsync();
        DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone);
    }

    public partial class DateTimeHelper
    {
        public Task<TimeZoneInfo> GetCurrentTimeZoneAsync() => Task.FromResult(TimeZoneInfo.Utc);

        public DateTime ConvertToUtcTime(DateTime dt, TimeZoneInfo sourceTimeZone) =>
            TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified), sourceTimeZone);
    }
}

namespace Nop.Services.Messages
{
    public partial interface INotificationService
    {
        /// <summary>The message notifications in their awaitable form.</summary>
        Task SuccessNotificationAsync(string message, bool encode = true);
        Task ErrorNotificationAsync(string message, bool encode = true);
    }

    public partial class NotificationService
    {
        public Task SuccessNotificationAsync(string message, bool encode = true)
        {
            SuccessNotification(message, encode);
            return Task.CompletedTask;
        }

        public Task ErrorNotificationAsync(string message, bool encode = true)
        {
            ErrorNotification(message, encode);
            return Task.CompletedTask;
        }
    }
}
