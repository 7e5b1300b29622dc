// Stands in for the host platform: members that the quote and installation contract screens call,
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
