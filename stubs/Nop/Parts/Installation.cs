// Stands in for the host platform: members that the installation areas (stages, requisitions, material requests,
// additional work) call, written from how they are called.
using LinqToDB;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Vendors;
using Nop.Core.Infrastructure;
using Nop.Data;

namespace Nop.Services.Messages
{
    public partial interface INotificationService
    {
        void ErrorNotification(Exception exception, bool logException = true);
    }

    public partial class NotificationService
    {
        /// <summary>The older, synchronous form: logs the exception and shows its message.</summary>
        public void ErrorNotification(Exception exception, bool logException = true) =>
            ErrorNotificationAsync(exception, logException).GetAwaiter().GetResult();
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController
    {
        /// <summary>Keeps the posted "selected-tab-name" for the next request, as the host's edit pages do.</summary>
    }
}

namespace Nop.Web.Framework.Kendoui
{
    /// <summary>The older grid answer: here only its error text is set.</summary>
    public partial class DataSourceResult
    {
        public object Errors { get; set; }
    }
}

namespace Nop.Core.Domain.Catalog
{
    public partial class Category
    {
        public int ParentCategoryId { get; set; }
    }
}

namespace Nop.Services.Catalog
{
    public partial interface ICategoryService
    {
        Task<IList<int>> GetChildCategoryIdsAsync(int parentCategoryId, int storeId = 0, bool showHidden = false);
    }

    /// <summary>Follows the categories' parent links; the stand-in keeps no store mappings and no hidden categories.</summary>
    public partial class CategoryService : ICategoryService
    {
        private readonly Data.IRepository<Category> _categoryRepository;

        public CategoryService(Data.IRepository<Category> categoryRepository) => _categoryRepository = categoryRepository;

        public async Task<IList<int>> GetChildCategoryIdsAsync(int parentCategoryId, int storeId = 0, bool showHidden = false)
        {
            var ids = new List<int>();
            foreach (var id in await _categoryRepository.Table.Where(c => c.ParentCategoryId == parentCategoryId && !c.Deleted).Select(c => c.Id).ToListAsync())
            {
                ids.Add(id);
                ids.AddRange(await GetChildCategoryIdsAsync(id, storeId, showHidden));
            }
            return ids;
        }
    }
}
