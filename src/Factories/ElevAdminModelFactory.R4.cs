using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Infrastructure;
using Nop.Web.Areas.Admin.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial interface IElevAdminModelFactory
    {
        /// <summary>
        /// Prepare the catalog's categories, as the host's admin lists them
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default value of the default item text</param>
        Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Prepare the catalog's manufacturers, as the host's admin lists them
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default value of the default item text</param>
        Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Prepare the product types, as the host's admin lists them
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default value of the default item text</param>
        Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null);
    }

    public partial class ElevAdminModelFactory
    {
        /// <summary>
        /// The host's admin model factory of the running request, which lists the catalog
        /// </summary>
        protected virtual IBaseAdminModelFactory BaseAdminModelFactory => EngineContext.Current.Resolve<IBaseAdminModelFactory>();

        public virtual Task PrepareCategoriesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            return BaseAdminModelFactory.PrepareCategoriesAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual Task PrepareManufacturersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            return BaseAdminModelFactory.PrepareManufacturersAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual Task PrepareProductTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            return BaseAdminModelFactory.PrepareProductTypesAsync(items, withSpecialDefaultItem, defaultItemText);
        }
    }
}
