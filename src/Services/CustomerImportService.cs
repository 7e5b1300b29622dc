/*
 * Imports accounts from an uploaded file whose rows are separated by semicolons. ProcessCSV turns
 * each data row into a CustomerDataModel, and ImportCustomersAsync creates or overwrites one
 * customer per row, matched by email. For each row it hashes the password into a new password
 * record, resets the account fields and saves the customer. It then either copies another
 * customer's addresses or creates an address from the customer's own fields and maps the listed
 * technician roles plus the administrators or guests role. ImportSettingsModel decides whether
 * existing customers are overwritten, which imported email receives the address copy and whose
 * addresses are copied.
 */
using Microsoft.AspNetCore.Http;
using Nop.Core;
using Nop.Data;
using Nop.Services.Common;
using Nop.Services.Security;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Models;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using System.Text;
using static Nop.Plugin.FenriNia.Eevator.Models.SerSupportConstError;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    public partial class CustomerImportService : ICustomerImportService
    {
        #region Fields

        /// <summary>
        /// Address service, used to read the source addresses for the copy branch and to insert new
        /// addresses.
        /// </summary>
        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Customer settings supply the password hash format and the default language given to
        /// imported customers.
        /// </summary>
        private readonly CustomerSettings _customerSettings;
        private readonly IEncryptionService _encryptionService;
        private readonly IWebHelper _webHelper;

        #endregion

        #region Ctor

        public CustomerImportService(IAddressService addressService,
            ICustomerService customerService,
            CustomerSettings customerSettings,
            IEncryptionService encryptionService,
            IWebHelper webHelper)
        {
            _addressService = addressService;
            _customerService = customerService;
            _customerSettings = customerSettings;
            _encryptionService = encryptionService;
            _webHelper = webHelper;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Runs once per upload, processing rows in file order and saving each row before reading
        /// the next.
        /// </summary>
        public async Task ImportCustomersAsync(IFormFile file, ImportSettingsModel settings)
        {
            // The whole file is parsed before any database write. A bad admin or type column makes
            // the parse throw, and then nothing from the file is saved.
            List<CustomerDataModel> dataList = await ProcessCSV(file);

            foreach (var data in dataList)
            {
                // Matching uses the email trimmed by ProcessCSV, so two rows with the same email
                // hit the same customer. The second row is skipped unless overwriting is on.
                var customer = await _customerService.GetCustomerByEmailAsync(data.Email);

                // An existing customer is skipped unless OverwriteExistingCustomers is set; an
                // email not yet in the store is always imported.
                if (customer != null && !settings.OverwriteExistingCustomers)
                    continue;

                // A guest customer is inserted only to obtain an Id for the password record; all
                // its fields are filled and saved below.
                customer ??= await _customerService.InsertGuestCustomerAsync();

                // A new password record is built on every import, and Password briefly holds the
                // plain text from the file.
                var customerPassword = new CustomerPassword
                {
                    CustomerId = customer.Id,
                    Password = data.Password,
                    PasswordFormat = PasswordFormat.Hashed,
                    PasswordSalt = _encryptionService.CreateSaltKey(CustomerServiceDefaults.PASSWORD_SALT_KEY_SIZE),
                    CreatedOnUtc = DateTime.UtcNow
                };

                // The plain text is replaced by its hash using the fresh salt and the store's
                // configured hash format. This must happen before the record is inserted below.
                customerPassword.Password = _encryptionService.CreatePasswordHash(customerPassword.Password, customerPassword.PasswordSalt, _customerSettings.HashedPasswordFormat);

                // The email is trimmed again. The lines that follow overwrite the account, so an
                // overwritten customer loses its company, phone and address fields and is
                // reactivated and undeleted.
                customer.Email = data.Email.Trim();
                customer.EmailToRevalidate = null;
                customer.RequireReLogin = false;
                customer.FailedLoginAttempts = 0;
                customer.CannotLoginUntilDateUtc = null;
                customer.Username = string.Empty;
                customer.SystemName = string.Empty;
                customer.Active = true;
                customer.Deleted = false;
                customer.PasswordChangeDateUtc = DateTime.UtcNow;
                customer.FirstName = data.FirstName;
                customer.LastName = data.LastName;
                customer.Gender = data.Gender;
                customer.Company = string.Empty;
                customer.CompanyEnabled = false;
                customer.CompanyRequired = false;
                // The newsletter flag takes the row's admin value.
                customer.Newsletter = data.Admin;
                customer.AdminComment = "This user is a lift service technician";
                customer.CountryId = 0;
                customer.StateProvinceId = 0;
                customer.City = string.Empty;
                customer.Address1 = string.Empty;
                customer.Address2 = string.Empty;
                customer.ZipPostalCode = string.Empty;
                customer.Phone = string.Empty;
                customer.Fax = string.Empty;
                // This is the IP address of the request doing the import, not of the imported
                // person.
                customer.LastIpAddress = _webHelper.GetCurrentIpAddress();
                customer.IsSystemAccount = false;
                // Creation and last-login dates are reset to now, even for a customer being
                // overwritten.
                customer.CreatedOnUtc = DateTime.UtcNow;
                customer.LastLoginDateUtc = DateTime.UtcNow;
                // SeTipoAdmin takes the integer from the row's eighth column.
                customer.SeTipoAdmin = data.TypeAdmin;
                customer.LanguageId = _customerSettings.DefaultCustomerLanguageId;

                // The customer is saved before the password record is inserted; the password
                // record points at the Id obtained at insert time.
                await _customerService.UpdateCustomerAsync(customer);
                await _customerService.InsertCustomerPasswordAsync(customerPassword);

                // An ordinal, case-sensitive comparison with ExchangeToCustomer. The matching row
                // copies settings.CustomerId's addresses and gets no technician, administrator or
                // guest role mapping in this method, because those steps live in the else branch.
                if (customer.Email.Equals(settings.ExchangeToCustomer))
                {
                    // Addresses are read from the customer given in the import settings, not from
                    // the imported customer.
                    var addresses = await _customerService.GetAddressesByCustomerIdAsync(settings.CustomerId);

                    foreach (var addr in addresses)
                    {
                        // Each mapping is reloaded as a full address entity before being inserted
                        // and mapped to the imported customer.
                        var address = await _addressService.GetAddressByIdAsync(addr.Id);

                        await _addressService.InsertAddressAsync(address);

                        var customerAddress = new CustomerAddressMapping
                        {
                            CustomerId = customer.Id,
                            AddressId = address.Id
                        };

                        // Links the imported customer to the address id held after the insert.
                        await _customerService.InsertCustomerAddressAsync(customerAddress);
                    }
                }
                else
                {
                    // The address is built from customer fields that were just set to empty
                    // strings, so only the name and email carry values.
                    var address = new Address
                    {
                        FirstName = customer.FirstName,
                        LastName = customer.LastName,
                        Email = customer.Email,
                        Company = customer.Company,
                        City = customer.City,
                        Address1 = customer.Address1,
                        Address2 = customer.Address2,
                        ZipPostalCode = customer.ZipPostalCode,
                        PhoneNumber = customer.Phone,
                        FaxNumber = customer.Fax,
                        CreatedOnUtc = DateTime.UtcNow
                    };

                    await _addressService.InsertAddressAsync(address);

                    var customerAddress = new CustomerAddressMapping
                    {
                        CustomerId = customer.Id,
                        AddressId = address.Id
                    };

                    await _customerService.InsertCustomerAddressAsync(customerAddress);

                    // The role column is split on commas without trimming, so "A, B" yields " B",
                    // which matches no case and is skipped silently. The cases compare exactly and
                    // case-sensitively against the role constants.
                    var techRoles = data.TechRole.Split(',');

                    foreach (var tecRole in techRoles)
                    {
                        switch (tecRole)
                        {
                            // Each case finds the role by system name, creates it with the same
                            // defaults as the plugin update if missing, and then adds the mapping.
                            case SERVICETEC_CUSTOMER_ROLE_NAME:
                                var serviceTecCustomerRole = await _customerService.GetCustomerRoleBySystemNameAsync(SERVICETEC_CUSTOMER_ROLE_NAME);

                                if (serviceTecCustomerRole == null)
                                {
                                    //add default customer role
                                    serviceTecCustomerRole = new CustomerRole
                                    {
                                        Name = SERVICETEC_CUSTOMER_ROLE_NAME,
                                        Active = true,
                                        IsSystemRole = true,
                                        SystemName = SERVICETEC_CUSTOMER_ROLE_NAME,
                                        FreeShipping = false,
                                        TaxExempt = false,
                                        EnablePasswordLifetime = false,
                                        OverrideTaxDisplayType = false,
                                        PurchasedWithProductId = 0
                                    };
                                    // Inserting gives the new role its Id, which the mapping below
                                    // needs.
                                    await _customerService.InsertCustomerRoleAsync(serviceTecCustomerRole);
                                }

                                // Adds the service technician mapping for this customer.
                                await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = serviceTecCustomerRole.Id });
                                break;

                            case ERECTOR_CUSTOMER_ROLE_NAME:
                                var erectorCustomerRole = await _customerService.GetCustomerRoleBySystemNameAsync(ERECTOR_CUSTOMER_ROLE_NAME);

                                if (erectorCustomerRole == null)
                                {
                                    //add default customer role
                                    erectorCustomerRole = new CustomerRole
                                    {
                                        Name = ERECTOR_CUSTOMER_ROLE_NAME,
                                        Active = true,
                                        IsSystemRole = true,
                                        SystemName = ERECTOR_CUSTOMER_ROLE_NAME,
                                        FreeShipping = false,
                                        TaxExempt = false,
                                        EnablePasswordLifetime = false,
                                        OverrideTaxDisplayType = false,
                                        PurchasedWithProductId = 0
                                    };
                                    await _customerService.InsertCustomerRoleAsync(erectorCustomerRole);
                                }

                                // Adds the erector mapping for this customer.
                                await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = erectorCustomerRole.Id });
                                break;

                            case PARTSTEC_CUSTOMER_ROLE_NAME:
                                var partsTecRole = await _customerService.GetCustomerRoleBySystemNameAsync(PARTSTEC_CUSTOMER_ROLE_NAME);

                                if (partsTecRole == null)
                                {
                                    //add default customer role
                                    partsTecRole = new CustomerRole
                                    {
                                        Name = PARTSTEC_CUSTOMER_ROLE_NAME,
                                        Active = true,
                                        IsSystemRole = true,
                                        SystemName = PARTSTEC_CUSTOMER_ROLE_NAME,
                                        FreeShipping = false,
                                        TaxExempt = false,
                                        EnablePasswordLifetime = false,
                                        OverrideTaxDisplayType = false,
                                        PurchasedWithProductId = 0
                                    };
                                    await _customerService.InsertCustomerRoleAsync(partsTecRole);
                                }

                                // Adds the parts technician mapping for this customer.
                                await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = partsTecRole.Id });
                                break;

                            case LOADER_CUSTOMER_ROLE_NAME:
                                var loaderTecRole = await _customerService.GetCustomerRoleBySystemNameAsync(LOADER_CUSTOMER_ROLE_NAME);

                                if (loaderTecRole == null)
                                {
                                    //add default customer role
                                    loaderTecRole = new CustomerRole
                                    {
                                        Name = LOADER_CUSTOMER_ROLE_NAME,
                                        Active = true,
                                        IsSystemRole = true,
                                        SystemName = LOADER_CUSTOMER_ROLE_NAME,
                                        FreeShipping = false,
                                        TaxExempt = false,
                                        EnablePasswordLifetime = false,
                                        OverrideTaxDisplayType = false,
                                        PurchasedWithProductId = 0
                                    };
                                    await _customerService.InsertCustomerRoleAsync(loaderTecRole);
                                }

                                // Adds the loader mapping for this customer.
                                await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = loaderTecRole.Id });
                                break;
                        }
                    }

                    // An admin row moves the customer from guests to administrators. Any other row
                    // only makes sure the guests role is present.
                    if (data.Admin)
                    {
                        // The administrators role is taken from the platform's default system
                        // name; its SystemName is then used for the membership test.
                        CustomerRole administratorCustomerRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.AdministratorsRoleName);

                        // The guest mapping is removed and the administrator mapping added only
                        // when the customer is not already an administrator, so reimporting adds
                        // no second mapping.
                        if (!await _customerService.IsInCustomerRoleAsync(customer, administratorCustomerRole.SystemName))
                        {
                            var customerGuestRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.GuestsRoleName);
                            await _customerService.RemoveCustomerRoleMappingAsync(customer, customerGuestRole);
                            await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = administratorCustomerRole.Id });
                        }
                    }
                    else
                    {
                        // A non-admin row is given the guests role if it lacks it.
                        CustomerRole customerCommentCustomerRole = await _customerService.GetCustomerRoleBySystemNameAsync(NopCustomerDefaults.GuestsRoleName);

                        if (!await _customerService.IsInCustomerRoleAsync(customer, customerCommentCustomerRole.SystemName))
                        {
                            await _customerService.AddCustomerRoleMappingAsync(new CustomerCustomerRoleMapping { CustomerId = customer.Id, CustomerRoleId = customerCommentCustomerRole.Id });
                        }
                    }
                }
            }
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Reads the upload into memory and parses it line by line into row models without touching
        /// the database.
        /// </summary>
        private static async Task<List<CustomerDataModel>> ProcessCSV(IFormFile file)
        {
            var dataList = new List<CustomerDataModel>();

            using (var fileStream = new MemoryStream())
            {
                // The whole upload is copied into memory; Position is reset to 0 so that the
                // reader starts at the first byte.
                await file.CopyToAsync(fileStream);
                fileStream.Position = 0;
                // Reads as UTF-8 but detects the encoding from a byte order mark when one is
                // present, with a 20000-character buffer.
                using (var reader = new StreamReader(fileStream, Encoding.UTF8, true, 20000))
                {
                    // The first line is read and discarded as a header, so an empty file or a
                    // header-only file yields an empty list.
                    var line = reader.ReadLine();
                    while ((line = reader.ReadLine()) != null)
                    {
                        var fields = line.Split(';');
                        if (fields.Length < 8)
                            continue;
                        // bool.Parse accepts only true or false, ignoring case, and int.Parse
                        // needs an integer. Any other value throws and stops the whole import.
                        var data = new CustomerDataModel
                        {
                            Email = fields[0].Trim(),
                            Password = fields[1].Trim(),
                            FirstName = fields[2].Trim(),
                            LastName = fields[3].Trim(),
                            Gender = fields[4].Trim(),
                            TechRole = fields[5].Trim(),
                            Admin = bool.Parse(fields[6].Trim()),
                            TypeAdmin = int.Parse(fields[7].Trim()),
                        };

                        // Rows are kept in file order, which is the order in which they are
                        // imported.
                        dataList.Add(data);
                    }
                }
            }

            return dataList;
        }
        #endregion
    }
}
