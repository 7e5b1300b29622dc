// Stands in for the host platform: members that the elevator-part and lookup screens call,
// written from how they are called.
using Nop.Core;
using Nop.Core.Domain.Catalog;

namespace Nop.Services.Catalog
{
    public partial interface IProductService
    {
        /// <summary>The products of the given categories, a page of them (the older form of the product search).</summary>
        Task<IPagedList<Product>> GetAllProductsAsync(bool showHidden = false, IList<int> categoryIds = null, int pageIndex = 0, int pageSize = int.MaxValue);
    }

    public partial class ProductService
    {
        public Task<IPagedList<Product>> GetAllProductsAsync(bool showHidden = false, IList<int> categoryIds = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            return SearchProductsAsync(pageIndex: pageIndex, pageSize: pageSize, categoryIds: categoryIds, showHidden: showHidden);
        }
    }
}

namespace Nop.Web.Areas.Admin.Factories
{
    public partial interface IBaseAdminModelFactory
    {
        /// <summary>The product types (the older name of PrepareProductTypesAsync).</summary>
        Task PrepareAvailableProductTypesAsync(IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }

    public partial class BaseAdminModelFactory
    {
        public Task PrepareAvailableProductTypesAsync(IList<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            return PrepareProductTypesAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}
