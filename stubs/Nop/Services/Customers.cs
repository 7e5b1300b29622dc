// Stand-in for the host platform's customer and permission services (Nop.Services.Customers, Nop.Services.Security).
// Roles, mappings and permission records are rows; sign-in is not rebuilt: the current customer is the seeded administrator.
using LinqToDB;
using LinqToDB.Async;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Security;
using Nop.Data;

namespace Nop.Services.Customers
{
    public partial interface ICustomerService
    {
        Task<Customer> GetCustomerByIdAsync(int customerId);
        Task<IList<Customer>> GetCustomersByIdsAsync(int[] customerIds);
        Task<Customer> GetCustomerByEmailAsync(string email);
        Task<Customer> GetCustomerByUsernameAsync(string username);
        Task<IPagedList<Customer>> GetAllCustomersAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int affiliateId = 0, int vendorId = 0,
            int[] customerRoleIds = null, string email = null, string username = null, string firstName = null, string lastName = null,
            int dayOfBirth = 0, int monthOfBirth = 0, string company = null, string phone = null, string zipPostalCode = null, string ipAddress = null,
            int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false);
        Task InsertCustomerAsync(Customer customer);
        Task UpdateCustomerAsync(Customer customer);
        Task<string> GetCustomerFullNameAsync(Customer customer);
        Task<CustomerRole> GetCustomerRoleBySystemNameAsync(string systemName);
        Task<CustomerRole> GetCustomerRoleByIdAsync(int customerRoleId);
        Task<IList<CustomerRole>> GetAllCustomerRolesAsync(bool showHidden = false);
        Task<IList<CustomerRole>> GetCustomerRolesAsync(Customer customer, bool showHidden = false);
        Task<int[]> GetCustomerRoleIdsAsync(Customer customer, bool showHidden = false);
        Task InsertCustomerRoleAsync(CustomerRole customerRole);
        Task UpdateCustomerRoleAsync(CustomerRole customerRole);
        Task AddCustomerRoleMappingAsync(CustomerCustomerRoleMapping roleMapping);
        Task RemoveCustomerRoleMappingAsync(Customer customer, CustomerRole role);
        Task<bool> IsInCustomerRoleAsync(Customer customer, string customerRoleSystemName, bool onlyActiveCustomerRoles = true);
        Task<bool> IsAdminAsync(Customer customer, bool onlyActiveCustomerRoles = true);
        Task<bool> IsRegisteredAsync(Customer customer, bool onlyActiveCustomerRoles = true);
        Task InsertCustomerAddressAsync(CustomerAddressMapping customerAddress);
    }

    public partial class CustomerService : ICustomerService
    {
        private readonly IRepository<Customer> _customerRepository;
        private readonly IRepository<CustomerRole> _customerRoleRepository;
        private readonly IRepository<CustomerCustomerRoleMapping> _roleMappingRepository;
        private readonly IRepository<CustomerAddressMapping> _addressMappingRepository;
        private readonly IRepository<CustomerPassword> _customerPasswordRepository;
        private readonly IRepository<Nop.Core.Domain.Common.Address> _addressRepository;

        public CustomerService(IRepository<Customer> customerRepository, IRepository<CustomerRole> customerRoleRepository,
            IRepository<CustomerCustomerRoleMapping> roleMappingRepository, IRepository<CustomerAddressMapping> addressMappingRepository,
            IRepository<CustomerPassword> customerPasswordRepository, IRepository<Nop.Core.Domain.Common.Address> addressRepository)
        {
            _customerPasswordRepository = customerPasswordRepository;
            _addressRepository = addressRepository;
            _customerRepository = customerRepository;
            _customerRoleRepository = customerRoleRepository;
            _roleMappingRepository = roleMappingRepository;
            _addressMappingRepository = addressMappingRepository;
        }

        public Task<Customer> GetCustomerByIdAsync(int customerId) => _customerRepository.GetByIdAsync(customerId);

        public Task<IList<Customer>> GetCustomersByIdsAsync(int[] customerIds) => _customerRepository.GetByIdsAsync(customerIds);

        public async Task<Customer> GetCustomerByEmailAsync(string email) =>
            string.IsNullOrWhiteSpace(email) ? null : await _customerRepository.Table.FirstOrDefaultAsync(c => c.Email == email && !c.Deleted);

        public async Task<Customer> GetCustomerByUsernameAsync(string username) =>
            string.IsNullOrWhiteSpace(username) ? null : await _customerRepository.Table.FirstOrDefaultAsync(c => c.Username == username && !c.Deleted);

        /// <summary>
        /// This stub ignores createdFromUtc, createdToUtc, affiliateId, vendorId, dayOfBirth,
        /// monthOfBirth, zipPostalCode and ipAddress, so they never narrow the result; nopCommerce
        /// filters on them. The other filters, the exclusion of deleted customers and the
        /// newest-first order are applied here.
        /// </summary>
        public async Task<IPagedList<Customer>> GetAllCustomersAsync(DateTime? createdFromUtc = null, DateTime? createdToUtc = null, int affiliateId = 0, int vendorId = 0,
            int[] customerRoleIds = null, string email = null, string username = null, string firstName = null, string lastName = null,
            int dayOfBirth = 0, int monthOfBirth = 0, string company = null, string phone = null, string zipPostalCode = null, string ipAddress = null,
            int pageIndex = 0, int pageSize = int.MaxValue, bool getOnlyTotalCount = false)
        {
            var query = _customerRepository.Table.Where(c => !c.Deleted);
            if (customerRoleIds?.Length > 0)
                query = query.Where(c => _roleMappingRepository.Table.Any(m => m.CustomerId == c.Id && customerRoleIds.Contains(m.CustomerRoleId)));
            if (!string.IsNullOrWhiteSpace(email))
                query = query.Where(c => c.Email.Contains(email));
            if (!string.IsNullOrWhiteSpace(username))
                query = query.Where(c => c.Username.Contains(username));
            if (!string.IsNullOrWhiteSpace(firstName))
                query = query.Where(c => c.FirstName.Contains(firstName));
            if (!string.IsNullOrWhiteSpace(lastName))
                query = query.Where(c => c.LastName.Contains(lastName));
            if (!string.IsNullOrWhiteSpace(company))
                query = query.Where(c => c.Company.Contains(company));
            if (!string.IsNullOrWhiteSpace(phone))
                query = query.Where(c => c.Phone.Contains(phone));
            return await query.OrderByDescending(c => c.CreatedOnUtc).ToPagedListAsync(pageIndex, pageSize, getOnlyTotalCount);
        }

        public Task InsertCustomerAsync(Customer customer) => _customerRepository.InsertAsync(customer);

        public Task UpdateCustomerAsync(Customer customer) => _customerRepository.UpdateAsync(customer);

        /// <summary>
        /// A null customer gives an empty string here, whereas nopCommerce throws
        /// ArgumentNullException.
        /// </summary>
        public Task<string> GetCustomerFullNameAsync(Customer customer) =>
            Task.FromResult(customer == null ? string.Empty : $"{customer.FirstName} {customer.LastName}".Trim());

        public async Task<CustomerRole> GetCustomerRoleBySystemNameAsync(string systemName) =>
            string.IsNullOrWhiteSpace(systemName) ? null : await _customerRoleRepository.Table.FirstOrDefaultAsync(r => r.SystemName == systemName);

        public Task<CustomerRole> GetCustomerRoleByIdAsync(int customerRoleId) => _customerRoleRepository.GetByIdAsync(customerRoleId);

        public Task<IList<CustomerRole>> GetAllCustomerRolesAsync(bool showHidden = false) =>
            _customerRoleRepository.GetAllAsync(q => q.Where(r => showHidden || r.Active).OrderBy(r => r.Name));

        public async Task<IList<CustomerRole>> GetCustomerRolesAsync(Customer customer, bool showHidden = false)
        {
            ArgumentNullException.ThrowIfNull(customer);
            return await _customerRoleRepository.Table
                .Where(r => (showHidden || r.Active) && _roleMappingRepository.Table.Any(m => m.CustomerId == customer.Id && m.CustomerRoleId == r.Id))
                .ToListAsync();
        }

        public async Task<int[]> GetCustomerRoleIdsAsync(Customer customer, bool showHidden = false) =>
            (await GetCustomerRolesAsync(customer, showHidden)).Select(r => r.Id).ToArray();

        public Task InsertCustomerRoleAsync(CustomerRole customerRole) => _customerRoleRepository.InsertAsync(customerRole);

        public Task UpdateCustomerRoleAsync(CustomerRole customerRole) => _customerRoleRepository.UpdateAsync(customerRole);

        public Task AddCustomerRoleMappingAsync(CustomerCustomerRoleMapping roleMapping) => _roleMappingRepository.InsertAsync(roleMapping);

        public Task RemoveCustomerRoleMappingAsync(Customer customer, CustomerRole role) =>
            _roleMappingRepository.DeleteAsync(m => m.CustomerId == customer.Id && m.CustomerRoleId == role.Id);

        /// <summary>
        /// An empty or null role name finds no matching role and gives false here. nopCommerce
        /// throws on an empty role name instead.
        /// </summary>
        public async Task<bool> IsInCustomerRoleAsync(Customer customer, string customerRoleSystemName, bool onlyActiveCustomerRoles = true)
        {
            ArgumentNullException.ThrowIfNull(customer);
            return (await GetCustomerRolesAsync(customer, !onlyActiveCustomerRoles)).Any(r => r.SystemName == customerRoleSystemName);
        }

        public Task<bool> IsAdminAsync(Customer customer, bool onlyActiveCustomerRoles = true) =>
            IsInCustomerRoleAsync(customer, NopCustomerDefaults.AdministratorsRoleName, onlyActiveCustomerRoles);

        public Task<bool> IsRegisteredAsync(Customer customer, bool onlyActiveCustomerRoles = true) =>
            IsInCustomerRoleAsync(customer, NopCustomerDefaults.RegisteredRoleName, onlyActiveCustomerRoles);

        public Task InsertCustomerAddressAsync(CustomerAddressMapping customerAddress) => _addressMappingRepository.InsertAsync(customerAddress);
    }
}

namespace Nop.Services.Security
{
    public partial interface IPermissionProvider
    {
        IEnumerable<PermissionRecord> GetPermissions();
        HashSet<(string systemRoleName, PermissionRecord[] permissions)> GetDefaultPermissions();
    }

    /// <summary>The host's own permissions, in the record form of one version and the string form of another.</summary>
    public static partial class StandardPermissionProvider
    {
        private static PermissionRecord Record(string systemName, string category) => new() { Name = systemName, SystemName = systemName, Category = category };
        public static PermissionRecord AccessAdminPanel => Record("AccessAdminPanel", "Standard");
        public static PermissionRecord ManageAcl => Record("ManageACL", "Configuration");
        public static PermissionRecord ManageCustomers => Record("ManageCustomers", "Customers");
        public static PermissionRecord ManageProducts => Record("ManageProducts", "Catalog");
        public static PermissionRecord ManageSettings => Record("ManageSettings", "Configuration");
        public static PermissionRecord ManagePlugins => Record("ManagePlugins", "Configuration");
        public static PermissionRecord ManageWidgets => Record("ManageWidgets", "Content Management");
    }

    public static partial class StandardPermission
    {
        public static partial class Configuration
        {
            public const string MANAGE_SETTINGS = "Configuration.ManageSettings";
        }

        public static partial class Customers
        {
            public const string CUSTOMERS_VIEW = "Customers.CustomersView";
            public const string CUSTOMERS_CREATE_EDIT_DELETE = "Customers.CustomersCreateEditDelete";
            public const string NEWSLETTER_SUBSCRIBERS_VIEW = "Customers.NewsletterSubscribersView";
        }

        public static partial class Catalog
        {
        }
    }

    public partial interface IPermissionService
    {
        Task<bool> AuthorizeAsync(PermissionRecord permission);
        Task<bool> AuthorizeAsync(PermissionRecord permission, Customer customer);
        Task<bool> AuthorizeAsync(string permissionRecordSystemName);
        Task<bool> AuthorizeAsync(string permissionRecordSystemName, Customer customer);
        Task InstallPermissionsAsync(IPermissionProvider permissionProvider);
        Task<IList<PermissionRecord>> GetAllPermissionRecordsAsync();
        Task<IList<PermissionRecordCustomerRoleMapping>> GetMappingByPermissionRecordIdAsync(int permissionId);
        Task DeletePermissionRecordCustomerRoleMappingAsync(int permissionId, int customerRoleId);
    }

    public partial class PermissionService : IPermissionService
    {
        private readonly IRepository<PermissionRecord> _permissionRecordRepository;
        private readonly IRepository<PermissionRecordCustomerRoleMapping> _mappingRepository;
        private readonly Customers.ICustomerService _customerService;
        private readonly IWorkContext _workContext;

        public PermissionService(IRepository<PermissionRecord> permissionRecordRepository, IRepository<PermissionRecordCustomerRoleMapping> mappingRepository,
            Customers.ICustomerService customerService, IWorkContext workContext)
        {
            _permissionRecordRepository = permissionRecordRepository;
            _mappingRepository = mappingRepository;
            _customerService = customerService;
            _workContext = workContext;
        }

        public async Task<bool> AuthorizeAsync(PermissionRecord permission) => await AuthorizeAsync(permission?.SystemName, await _workContext.GetCurrentCustomerAsync());

        public Task<bool> AuthorizeAsync(PermissionRecord permission, Customer customer) => AuthorizeAsync(permission?.SystemName, customer);

        public async Task<bool> AuthorizeAsync(string permissionRecordSystemName) => await AuthorizeAsync(permissionRecordSystemName, await _workContext.GetCurrentCustomerAsync());

        /// <summary>Administrators pass; other customers pass where a role of theirs is mapped to the record.</summary>
        public async Task<bool> AuthorizeAsync(string permissionRecordSystemName, Customer customer)
        {
            if (string.IsNullOrEmpty(permissionRecordSystemName) || customer == null)
                return false;
            // Administrators pass for every permission name, even one with no record. nopCommerce
            // has no such shortcut: an administrator passes only where one of their roles is
            // mapped to the record.
            if (await _customerService.IsAdminAsync(customer))
                return true;
            var roleIds = await _customerService.GetCustomerRoleIdsAsync(customer);
            return await _permissionRecordRepository.Table.AnyAsync(pr => pr.SystemName == permissionRecordSystemName &&
                _mappingRepository.Table.Any(m => m.PermissionRecordId == pr.Id && roleIds.Contains(m.CustomerRoleId)));
        }

        /// <summary>
        /// Records already present by system name are skipped along with their default role
        /// mappings. Missing default roles are created active. No localized permission name is
        /// saved, unlike nopCommerce.
        /// </summary>
        public async Task InstallPermissionsAsync(IPermissionProvider permissionProvider)
        {
            var defaults = permissionProvider.GetDefaultPermissions();
            foreach (var permission in permissionProvider.GetPermissions())
            {
                var record = await _permissionRecordRepository.Table.FirstOrDefaultAsync(pr => pr.SystemName == permission.SystemName);
                if (record != null)
                    continue;
                record = new PermissionRecord { Name = permission.Name, SystemName = permission.SystemName, Category = permission.Category };
                await _permissionRecordRepository.InsertAsync(record);
                foreach (var (roleName, permissions) in defaults)
                {
                    if (!permissions.Any(p => p.SystemName == permission.SystemName))
                        continue;
                    var role = await _customerService.GetCustomerRoleBySystemNameAsync(roleName);
                    if (role == null)
                    {
                        role = new CustomerRole { Name = roleName, Active = true, SystemName = roleName };
                        await _customerService.InsertCustomerRoleAsync(role);
                    }
                    await _mappingRepository.InsertAsync(new PermissionRecordCustomerRoleMapping { PermissionRecordId = record.Id, CustomerRoleId = role.Id });
                }
            }
        }

        public Task<IList<PermissionRecord>> GetAllPermissionRecordsAsync() => _permissionRecordRepository.GetAllAsync(q => q.OrderBy(pr => pr.Id));

        public Task<IList<PermissionRecordCustomerRoleMapping>> GetMappingByPermissionRecordIdAsync(int permissionId) =>
            _mappingRepository.GetAllAsync(q => q.Where(m => m.PermissionRecordId == permissionId));

        public Task DeletePermissionRecordCustomerRoleMappingAsync(int permissionId, int customerRoleId) =>
            _mappingRepository.DeleteAsync(m => m.PermissionRecordId == permissionId && m.CustomerRoleId == customerRoleId);

    }
}
