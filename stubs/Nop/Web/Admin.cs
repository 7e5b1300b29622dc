// Stand-in for more of the host platform's web framework and admin area (Nop.Web.Framework.*, Nop.Web.Areas.Admin.*)
// that the plug-in names: only what it calls.
using FluentValidation;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Stores;
using Nop.Services.Security;
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework.Components
{
    public abstract partial class NopViewComponent : ViewComponent { }
}

namespace Nop.Web.Framework.Mvc.Filters
{
    /// <summary>Lets through a customer allowed into the admin area; others are sent to the access-denied page.</summary>
    public sealed partial class AuthorizeAdminAttribute : TypeFilterAttribute
    {
        /// <summary>
        /// The ignore argument is dropped in this stub, so the permission check runs on every
        /// action. In nopCommerce, passing true skips the check.
        /// </summary>
        public AuthorizeAdminAttribute(bool ignore = false) : base(typeof(AuthorizeAdminFilter)) { }

        private class AuthorizeAdminFilter : IAsyncAuthorizationFilter
        {
            private readonly IPermissionService _permissionService;

            public AuthorizeAdminFilter(IPermissionService permissionService)
            {
                _permissionService = permissionService;
            }

            public async Task OnAuthorizationAsync(AuthorizationFilterContext context)
            {
                if (!await _permissionService.AuthorizeAsync(StandardPermissionProvider.AccessAdminPanel))
                    context.Result = new ChallengeResult();
            }
        }
    }
}

namespace Nop.Web.Framework.Validators
{
    public abstract partial class BaseNopValidator<TModel> : AbstractValidator<TModel> where TModel : class { }
}

namespace Nop.Web.Framework.Extensions
{
    public static partial class CommonExtensions
    {
        /// <summary>
        /// In this stub a null list counts as "selection not possible" and gives true. nopCommerce
        /// throws ArgumentNullException for a null list instead. The count is the same in both:
        /// with the default ignoreZeroValue, the "All" item (value "0") is left out, so a list of
        /// "All" plus one store gives 1, which is below 2, and the result is true.
        /// </summary>
        public static bool SelectionIsNotPossible(this IList<SelectListItem> items, bool ignoreZeroValue = true) =>
            items == null || items.Count(x => !ignoreZeroValue || !x.Value.Equals("0")) < 2;
    }
}

namespace Nop.Web.Areas.Admin.Models.Catalog
{
    public partial record ProductModel : BaseNopEntityModel
    {
        public string Name { get; set; }
        public string Sku { get; set; }
        public decimal Price { get; set; }
        public int StockQuantity { get; set; }
        public bool Published { get; set; }
    }

    public partial record ProductSearchModel : BaseSearchModel
    {
        public string SearchProductName { get; set; }
        public int SearchCategoryId { get; set; }
        public int SearchManufacturerId { get; set; }
        public int SearchStoreId { get; set; }
        public int SearchVendorId { get; set; }
        public int SearchProductTypeId { get; set; }
        public IList<SelectListItem> AvailableCategories { get; set; } = new List<SelectListItem>();
        public IList<SelectListItem> AvailableManufacturers { get; set; } = new List<SelectListItem>();
        public IList<SelectListItem> AvailableStores { get; set; } = new List<SelectListItem>();
        public IList<SelectListItem> AvailableVendors { get; set; } = new List<SelectListItem>();
        public IList<SelectListItem> AvailableProductTypes { get; set; } = new List<SelectListItem>();
    }
}

namespace Nop.Web.Areas.Admin.Models.Common
{
    public partial record AddressModel : BaseNopEntityModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Email { get; set; }
        public string Company { get; set; }
        public string City { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string ZipPostalCode { get; set; }
        public string PhoneNumber { get; set; }
    }
}

namespace Nop.Web.Areas.Admin.Models.Customers
{
    public partial record CustomerModel : BaseNopEntityModel
    {
        public string Email { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
    }
}

namespace Nop.Web.Areas.Admin.Factories
{
    public partial interface IBaseAdminModelFactory
    {
        Task PrepareStoresAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }

    /// <summary>Fills the host's dropdowns from its tables; the first item is "All" (value 0) where asked.</summary>
    public partial class BaseAdminModelFactory : IBaseAdminModelFactory
    {
        protected readonly Services.Stores.IStoreService _storeService;
        protected readonly Services.Localization.ILocalizationService _localizationService;

        public BaseAdminModelFactory(Services.Stores.IStoreService storeService, Services.Localization.ILocalizationService localizationService)
        {
            _storeService = storeService;
            _localizationService = localizationService;
        }

        protected async Task PrepareDefaultItemAsync(IList<SelectListItem> items, bool withSpecialDefaultItem, string defaultItemText = null)
        {
            ArgumentNullException.ThrowIfNull(items);
            if (withSpecialDefaultItem)
                items.Insert(0, new SelectListItem { Text = defaultItemText ?? await _localizationService.GetResourceAsync("Admin.Common.All"), Value = "0" });
        }

        public async Task PrepareStoresAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            foreach (var store in await _storeService.GetAllStoresAsync())
                items.Add(new SelectListItem { Value = store.Id.ToString(), Text = store.Name });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}

namespace Nop.Web.Framework.Infrastructure
{
    public static partial class AdminWidgetZones
    {
        /// <summary>Zones of the forked host core that the plug-in was written for.</summary>
        public static string AddressDetailsBottom => "admin_address_details_bottom";
        public static string AddressViewDetailsTop => "admin_address_view_details_top";
    }
}

namespace Nop.Web.Framework.Events
{
    /// <summary>Published by the host when an admin page posts its model, so plug-ins can save their widgets' fields.</summary>
    public partial class ModelReceivedEvent<T>
    {
        public ModelReceivedEvent(T model, Microsoft.AspNetCore.Mvc.ModelBinding.ModelStateDictionary modelState)
        {
            Model = model;
            ModelState = modelState;
        }

        public T Model { get; }
        public Microsoft.AspNetCore.Mvc.ModelBinding.ModelStateDictionary ModelState { get; }
    }
}

namespace Nop.Web.Areas.Admin.Models.Customers
{
    public partial record CustomerRoleModel : BaseNopEntityModel
    {
        public string Name { get; set; }
        public string SystemName { get; set; }
    }
}

namespace Nop.Core.Domain.Customers
{
    public static partial class NopCustomerDefaults
    {
        public static string ImpersonatedCustomerIdAttribute => "ImpersonatedCustomerId";
        /// <summary>Member of the forked host core that the plug-in was written for.</summary>
        public static string ModeratorsRoleName => "Moderators";
    }
}
