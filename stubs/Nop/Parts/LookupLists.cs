// Stands in for the host platform: members that the lookup lists' pages call (written from how they are called).
using LinqToDB;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Data;

namespace Nop.Core.Domain.Catalog
{
    /// <summary>A catalog category (its table is created with the host's others).</summary>
    public partial class Category : BaseEntity
    {
        public string Name { get; set; }
        public bool Deleted { get; set; }
    }

    /// <summary>A catalog manufacturer (its table is created with the host's others).</summary>
    public partial class Manufacturer : BaseEntity
    {
        public string Name { get; set; }
        public bool Deleted { get; set; }
    }
}

namespace Nop.Services.Security
{
    public static partial class StandardPermissionProvider
    {
        public static Core.Domain.Security.PermissionRecord ManageAttributes => Record("ManageAttributes", "Catalog");
    }
}

namespace Nop.Web.Areas.Admin.Factories
{
    public partial interface IBaseAdminModelFactory
    {
        Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareVendorsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }

    public partial class BaseAdminModelFactory
    {
        /// <summary>
        /// Each category that is not deleted is listed under its own name, sorted by name; the
        /// platform shows each category with its parent path as the text.
        /// </summary>
        public async Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            var categories = EngineContext.Current.Resolve<IRepository<Core.Domain.Catalog.Category>>().Table.Where(c => !c.Deleted).OrderBy(c => c.Name);
            foreach (var category in await categories.ToListAsync())
                items.Add(new SelectListItem { Value = category.Id.ToString(), Text = category.Name });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public async Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            var manufacturers = EngineContext.Current.Resolve<IRepository<Core.Domain.Catalog.Manufacturer>>().Table.Where(m => !m.Deleted).OrderBy(m => m.Name);
            foreach (var manufacturer in await manufacturers.ToListAsync())
                items.Add(new SelectListItem { Value = manufacturer.Id.ToString(), Text = manufacturer.Name });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Deleted vendors are listed too, unlike the platform, which leaves them out.
        /// </summary>
        public async Task PrepareVendorsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            var vendors = EngineContext.Current.Resolve<IRepository<Core.Domain.Vendors.Vendor>>().Table.OrderBy(v => v.Name);
            foreach (var vendor in await vendors.ToListAsync())
                items.Add(new SelectListItem { Value = vendor.Id.ToString(), Text = vendor.Name });
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}
