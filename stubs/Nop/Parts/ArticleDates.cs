// Stands in for the host platform: members that the installation and
// maintenance article screens call, written from how they are called.
using Nop.Core.Domain.Customers;

namespace Nop.Services.Helpers
{
    public partial interface IDateTimeHelper
    {
        Task<TimeZoneInfo> GetUTCToUserTimeZoneInfoAsync(Customer customer);
        Task<DateTime> ConvertToUserTimeAsync(DateTime dt, TimeZoneInfo destinationTimeZone);
    }

    public partial class DateTimeHelper
    {
        /// <summary>The stand-in's users all keep UTC time, so every customer's zone is UTC.</summary>
        public Task<TimeZoneInfo> GetUTCToUserTimeZoneInfoAsync(Customer customer) => Task.FromResult(TimeZoneInfo.Utc);

        /// <summary>Converts a UTC time to the given zone.</summary>
        public Task<DateTime> ConvertToUserTimeAsync(DateTime dt, TimeZoneInfo destinationTimeZone) =>
            Task.FromResult(DateTime.SpecifyKind(TimeZoneInfo.ConvertTimeFromUtc(
                dt.Kind == DateTimeKind.Local ? dt.ToUniversalTime() : DateTime.SpecifyKind(dt, DateTimeKind.Utc),
                destinationTimeZone ?? TimeZoneInfo.Utc), DateTimeKind.Unspecified));
    }
}
