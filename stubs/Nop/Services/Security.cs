// Stand-in for the host platform's password handling (Nop.Services.Security encryption, customer password rows)
// and the customer settings, with the members of the forked host core the plug-in calls.
using System.Security.Cryptography;
using System.Text;
using LinqToDB;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Data;

namespace Nop.Core.Domain.Customers
{
    public enum PasswordFormat { Clear = 0, Hashed = 1, Encrypted = 2 }

    public partial class CustomerPassword
    {
        public PasswordFormat PasswordFormat
        {
            get => (PasswordFormat)PasswordFormatId;
            set => PasswordFormatId = (int)value;
        }
    }

    public partial class Customer
    {
        public DateTime? PasswordChangeDateUtc { get; set; }
        public bool CompanyEnabled { get; set; }
        public bool CompanyRequired { get; set; }
        public bool Newsletter { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
    }

    public partial class CustomerSettings : Nop.Core.Configuration.ISettings
    {
        public string HashedPasswordFormat { get; set; } = "SHA512";
        /// <summary>Member of the forked host core that the plug-in was written for.</summary>
        public int DefaultCustomerLanguageId { get; set; }
    }
}

namespace Nop.Services.Customers
{
    public static partial class CustomerServiceDefaults
    {
        /// <summary>Member of the forked host core that the plug-in was written for.</summary>
        public static int PASSWORD_SALT_KEY_SIZE => 5;
    }

    public partial interface ICustomerService
    {
        Task<Customer> InsertGuestCustomerAsync();
        Task InsertCustomerPasswordAsync(CustomerPassword customerPassword);
        Task<IList<Address>> GetAddressesByCustomerIdAsync(int customerId);
    }

    public partial class CustomerService
    {
        public async Task<Customer> InsertGuestCustomerAsync()
        {
            var customer = new Customer { CustomerGuid = Guid.NewGuid(), Active = true, CreatedOnUtc = DateTime.UtcNow, LastActivityDateUtc = DateTime.UtcNow };
            await InsertCustomerAsync(customer);
            var guestRole = await GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.GuestsRoleName)
                ?? throw new Nop.Core.NopException("'Guests' role could not be loaded");
            await AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = guestRole.Id });
            return customer;
        }

        public Task InsertCustomerPasswordAsync(CustomerPassword customerPassword) => _customerPasswordRepository.InsertAsync(customerPassword);

        public async Task<IList<Address>> GetAddressesByCustomerIdAsync(int customerId) =>
            await _addressRepository.Table
                .Where(a => _addressMappingRepository.Table.Any(m => m.CustomerId == customerId && m.AddressId == a.Id)).ToListAsync();
    }
}

namespace Nop.Services.Security
{
    public partial interface IEncryptionService
    {
        string CreateSaltKey(int size);
        string CreatePasswordHash(string password, string saltKey, string passwordFormat);
    }

    public partial class EncryptionService : IEncryptionService
    {
        public string CreateSaltKey(int size) => Convert.ToBase64String(RandomNumberGenerator.GetBytes(size));

        /// <summary>
        /// Any format other than SHA1 or SHA256 hashes with SHA512 here, including null or misspelt
        /// names. The host throws on an algorithm name it does not recognize.
        /// </summary>
        public string CreatePasswordHash(string password, string saltKey, string passwordFormat)
        {
            var bytes = Encoding.UTF8.GetBytes(string.Concat(password, saltKey));
            var hash = passwordFormat?.ToUpperInvariant() switch
            {
                "SHA1" => SHA1.HashData(bytes),
                "SHA256" => SHA256.HashData(bytes),
                _ => SHA512.HashData(bytes)
            };
            return Convert.ToHexString(hash);
        }
    }
}
