/*
 * Carries the filters and dropdown options of the popup that searches catalog products to add to a
 * record. BaseSearchModel supplies the paging members. The other partial declarations of
 * AddProductSearchModel add the target record ids and extra filters, and the record-specific
 * search models derive from this one.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the search model of the popup that picks catalog products to add to a record
    /// </summary>
    public partial record AddProductSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// Every option list starts empty, so a view that enumerates them gets an empty list rather
        /// than null until whoever prepares the model fills it.
        /// </summary>
        public AddProductSearchModel()
        {
            AvailableCategories = new List<SelectListItem>();
            AvailableManufacturers = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableVendors = new List<SelectListItem>();
            AvailableProductTypes = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The label is read from the locale resource under this key, the same key set that the
        /// admin product list uses.
        /// </summary>
        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchProductName")]
        public string SearchProductName { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchCategory")]
        public int SearchCategoryId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchManufacturer")]
        public int SearchManufacturerId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchStore")]
        public int SearchStoreId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchVendor")]
        public int SearchVendorId { get; set; }

        [NopResourceDisplayName("Admin.Catalog.Products.List.SearchProductType")]
        public int SearchProductTypeId { get; set; }

        public IList<SelectListItem> AvailableCategories { get; set; }

        public IList<SelectListItem> AvailableManufacturers { get; set; }

        public IList<SelectListItem> AvailableStores { get; set; }

        public IList<SelectListItem> AvailableVendors { get; set; }

        public IList<SelectListItem> AvailableProductTypes { get; set; }

        #endregion
    }
}
