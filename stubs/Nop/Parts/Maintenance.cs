// Stands in for the host platform: members that the maintenance card, maintenance contract and contract value pages
// call (written from how they are called), doing their work on the stand-in's rows.
using LinqToDB;
using Microsoft.AspNetCore.Http;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Media;
using Nop.Core.Infrastructure;
using Nop.Data;

namespace Nop.Core
{
    /// <summary>Mime types the host names.</summary>
    public static partial class MimeTypes
    {
        public const string ApplicationPdf = "application/pdf";
    }
}

namespace Nop.Core.Domain.Customers
{
    public static partial class NopCustomerDefaults
    {
        public static string AvatarPictureIdAttribute => "AvatarPictureId";
        public static string LastSelectedBillingAddressAttribute => "LastSelectedBillingAddress";
        public static string LastSelectedShippingAddressAttribute => "LastSelectedShippingAddress";
        public static string CompanyAttribute => "Company";
        public static string StreetAddressAttribute => "StreetAddress";
        public static string StreetAddress2Attribute => "StreetAddress2";
        public static string ZipPostalCodeAttribute => "ZipPostalCode";
        public static string CityAttribute => "City";
        public static string CountyAttribute => "County";
        public static string CountryIdAttribute => "CountryId";
        public static string StateProvinceIdAttribute => "StateProvinceId";
        public static string PhoneAttribute => "Phone";
        public static string FaxAttribute => "Fax";
    }
}

namespace Nop.Services.Customers
{
    public partial interface ICustomerService
    {
        Task<IList<CustomerPassword>> GetCustomerPasswordsAsync(int? customerId = null);
        Task DeleteCustomerPasswordAsync(CustomerPassword customerPassword);
        Task RemoveCustomerAddressesAsync(Customer customer, IEnumerable<Address> addresses);
    }

    public partial class CustomerService
    {
        private static IRepository<T> Repository<T>() where T : Nop.Core.BaseEntity => EngineContext.Current.Resolve<IRepository<T>>();

        public async Task<IList<CustomerPassword>> GetCustomerPasswordsAsync(int? customerId = null) =>
            await Repository<CustomerPassword>().Table.Where(p => customerId == null || p.CustomerId == customerId)
                .OrderByDescending(p => p.CreatedOnUtc).ToListAsync();

        public Task DeleteCustomerPasswordAsync(CustomerPassword customerPassword) => Repository<CustomerPassword>().DeleteAsync(customerPassword);

        public async Task RemoveCustomerAddressesAsync(Customer customer, IEnumerable<Address> addresses)
        {
            var addressIds = addresses.Select(a => a.Id).ToArray();
            await _addressMappingRepository.DeleteAsync(m => m.CustomerId == customer.Id && addressIds.Contains(m.AddressId));
        }
    }
}

namespace Nop.Services.Common
{
    public partial interface IGenericAttributeService
    {
        Task<IList<GenericAttribute>> GetAttributesForEntityAsync(int entityId, string keyGroup);
        Task DeleteAttributeAsync(GenericAttribute attribute);
    }

    public partial class GenericAttributeService
    {
        public async Task<IList<GenericAttribute>> GetAttributesForEntityAsync(int entityId, string keyGroup) =>
            await _genericAttributeRepository.Table.Where(a => a.EntityId == entityId && a.KeyGroup == keyGroup).ToListAsync();

        /// <summary>Deletes the attribute; a missing (null) attribute deletes nothing.</summary>
        public async Task DeleteAttributeAsync(GenericAttribute attribute)
        {
            if (attribute != null)
                await _genericAttributeRepository.DeleteAsync(attribute);
        }
    }

    public partial interface IAddressService
    {
        Task DeleteAddressAsync(Address address);
    }

    public partial class AddressService
    {
        public Task DeleteAddressAsync(Address address) => _addressRepository.DeleteAsync(address);
    }
}

namespace Nop.Services.Media
{
    public partial interface IPictureService
    {
        Task<string> GetPictureSeNameAsync(string name);
        Task<Picture> SetSeoFilenameAsync(int pictureId, string seoFilename);
        Task<Picture> InsertPictureAsync(IFormFile formFile, string defaultFileName = "", string virtualPath = "");
    }

    public partial class PictureService
    {
        /// <summary>The name as a file name: lower case, letters and digits kept, the rest joined by dashes.</summary>
        public Task<string> GetPictureSeNameAsync(string name)
        {
            var words = new string((name ?? string.Empty).ToLowerInvariant().Select(c => char.IsLetterOrDigit(c) ? c : ' ').ToArray())
                .Split(' ', StringSplitOptions.RemoveEmptyEntries);
            return Task.FromResult(string.Join('-', words));
        }

        public async Task<Picture> SetSeoFilenameAsync(int pictureId, string seoFilename)
        {
            var picture = await GetPictureByIdAsync(pictureId);
            if (picture == null)
                return null;
            picture.SeoFilename = seoFilename;
            await _pictureRepository.UpdateAsync(picture);
            return picture;
        }

        /// <summary>
        /// The upload's bytes and content type are stored in the row as sent. nopCommerce, unlike
        /// this stub, checks and resizes the picture before saving it.
        /// </summary>
        public async Task<Picture> InsertPictureAsync(IFormFile formFile, string defaultFileName = "", string virtualPath = "")
        {
            using var stream = new MemoryStream();
            await formFile.CopyToAsync(stream);
            var picture = new Picture
            {
                MimeType = formFile.ContentType,
                SeoFilename = await GetPictureSeNameAsync(string.IsNullOrEmpty(defaultFileName) ? Path.GetFileNameWithoutExtension(formFile.FileName) : defaultFileName),
                VirtualPath = virtualPath,
                IsNew = true,
                BinaryData = stream.ToArray()
            };
            await _pictureRepository.InsertAsync(picture);
            return picture;
        }
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController
    {
        /// <summary>Keeps the selected tab of an edit page (the posted "selected-tab-name", or the given one) for the next page.</summary>
        protected virtual void SaveSelectedTabName(string tabName = "", bool persistForTheNextRequest = true)
        {
            if (string.IsNullOrEmpty(tabName) && Request.HasFormContentType)
                tabName = Request.Form["selected-tab-name"];
            if (string.IsNullOrEmpty(tabName))
                return;
            if (persistForTheNextRequest)
                TempData["nop.selected-tab-name"] = tabName;
            else
                ViewData["nop.selected-tab-name"] = tabName;
        }
    }
}
