/*
 * Declares the plugin's nine admin permissions as shared static records under one 'Support
 * requests management' category. GetPermissions lists all of them for registration, and
 * GetDefaultPermissions grants every one to the Administrators role by default. The same instances
 * feed both lists, so a new permission has to be added to both arrays; otherwise it is either not
 * declared or not granted to administrators.
 */
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Services.Security;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// Implements IPermissionProvider so the platform can read both the permission list and the
    /// default role mapping.
    /// </summary>
    public class SupportRequestsPermissionProvider : IPermissionProvider
    {
        //admin area
        public static readonly PermissionRecord ManageSignContractQuoteInstalmentsReceiptReport = new PermissionRecord { Name = "sign contract quote instalments receipt report management", SystemName = "ManageSignContractQuoteInstalmentsReceiptReport", Category = "Support requests management" };
        /// <summary>
        /// Each record pairs a display Name with a SystemName and the shared Category.
        /// </summary>
        public static readonly PermissionRecord ManageGeneralEnteries = new PermissionRecord { Name = "General enteries management", SystemName = "ManageGeneralEnteries", Category = "Support requests management" };
        /// <summary>
        /// This record's Name matches the Category text, but it is still a separate permission with
        /// its own SystemName.
        /// </summary>
        public static readonly PermissionRecord ManageSupportRequests = new PermissionRecord { Name = "Support requests management", SystemName = "ManageSupportRequests", Category = "Support requests management" };
        public static readonly PermissionRecord ManageQuotesContracts = new PermissionRecord { Name = "Quotes and contracts management", SystemName = "ManageQuotesContracts", Category = "Support requests management" };
        public static readonly PermissionRecord ManageMaintenance = new PermissionRecord { Name = "Maintenance management", SystemName = "ManageMaintenance", Category = "Support requests management" };
        public static readonly PermissionRecord ManageInstallations = new PermissionRecord { Name = "Installations management", SystemName = "ManageInstallations", Category = "Support requests management" };
        public static readonly PermissionRecord ManagePurchaeses = new PermissionRecord { Name = "Purchaeses management", SystemName = "ManagePurchaeses", Category = "Support requests management" };
        public static readonly PermissionRecord ManageCustomerSupport = new PermissionRecord { Name = "Customer support management", SystemName = "ManageCustomerSupport", Category = "Support requests management" };
        public static readonly PermissionRecord ManageReports = new PermissionRecord { Name = "Reports management", SystemName = "ManageReports", Category = "Support requests management" };

        /// <summary>
        /// Get permissions
        /// </summary>
        /// <returns>Permissions</returns>
        public virtual IEnumerable<PermissionRecord> GetPermissions()
        {
            // A new array is built on each call, holding the nine records in declaration order.
            return new[]
            {
                ManageSignContractQuoteInstalmentsReceiptReport,
                ManageGeneralEnteries,
                ManageSupportRequests,
                ManageQuotesContracts,
                ManageMaintenance,
                ManageInstallations,
                ManagePurchaeses,
                ManageCustomerSupport,
                ManageReports
            };
        }
        /// <summary>
        /// Get default permissions for customer role
        /// </summary>
        /// <returns>Permission mapping</returns>
        public virtual HashSet<(string systemRoleName, PermissionRecord[] permissions)> GetDefaultPermissions()
        {
            // The set holds a single tuple: the Administrators role name paired with all nine
            // records. No other role gets default permissions from here.
            return new HashSet<(string, PermissionRecord[])>
            {
                (
                    NopCustomerDefaults.AdministratorsRoleName,
                    new[] {
                        ManageSignContractQuoteInstalmentsReceiptReport,
                        ManageGeneralEnteries,
                        ManageSupportRequests,
                        ManageQuotesContracts,
                        ManageMaintenance,
                        ManageInstallations,
                        ManagePurchaeses,
                        ManageCustomerSupport,
                        ManageReports  })
            };
        }
    }
}
