using System.Threading.Tasks;
using Nop.Core.Domain.Customers;
using Nop.Services.Customers;

namespace Nop.Plugin.FenriNia.Eevator.Extensions
{
    /// <summary>
    /// Role checks used to gate access by staff or customer group. Each method is one membership
    /// lookup through ICustomerService, so a customer in several roles passes every matching check.
    /// </summary>
    public static class CustomerServiceExt
    {
        #region Properites

        /// <summary>
        /// Gets a value indicating whether the customer is in the owners group or in the "administrative" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsAdminOrInOwnerGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // The owner check runs first and the || short-circuits, so the admin lookup is awaited
            // only when the customer is not in the owners role. Swapping the operands keeps the
            // result but changes which lookup is always made.
            return await customerService.IsInOwnerGroupAsync(customer) || await customerService.IsAdminAsync(customer);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the owners group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInOwnerGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Membership is decided by role system name from EevatorDefaults, so renaming that
            // constant or the stored role breaks every caller without any compile error.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.OwnerRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "مدیرذير هوشمند" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInMaintenanceGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Uses the maintenance role name.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.MaintenanceRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "مدیر نصب هوشمند" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInInstallaionsGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Installation management role. The method name keeps its spelling as is, and callers
            // depend on that exact name.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.InstallaionsRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "نصاب شرکتی" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInInstallCustomersGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Corporate installer role, distinct from the installation management role above. A
            // user may hold both.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.InstallCustomersRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "ذیر شرکتی" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInMaintenanceCustomersGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Corporate maintenance role, looked up by the constant spelled as it stands in
            // EevatorDefaults.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.MaintenanceCustomersRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "خریداران" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInPurchaesesGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Buyers (purchases) role.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.PurchaesesRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "مشتریان پشتیبانی" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInCustomerSupportGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Support customers role, separate from the staff support role checked next.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.CustomerSupportRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "پشتیبانی" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInSupportGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // Staff support role. It is not the same role as the support customers role above.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.SupportRoleName);
        }

        /// <summary>
        /// Gets a value indicating whether the customer is in the "نظارت" group
        /// </summary>
        /// <param name="customerService"></param>
        /// <param name="customer">Customer</param>
        /// <returns>Result</returns>
        public static async Task<bool> IsInContractsGroupAsync(this ICustomerService customerService, Customer customer)
        {
            // The method name refers to contracts, but the role checked is the one held in
            // ContractsRoleName.
            return await customerService.IsInCustomerRoleAsync(customer, EevatorDefaults.ContractsRoleName);
        }
        #endregion
    }
}
