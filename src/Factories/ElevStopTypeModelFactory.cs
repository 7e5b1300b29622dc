using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevStopType model factory
    /// </summary>
    public partial class ElevStopTypeModelFactory : IElevStopTypeModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IProductService _productService;
        private readonly IUrlRecordService _urlRecordService;

        #endregion

        #region Ctor

        public ElevStopTypeModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                        IElevStopTypeService elevStopTypeService,
                                        ILocalizationService localizationService,
                                        ILocalizedModelFactory localizedModelFactory,
                                        IProductService productService,
                                        IUrlRecordService urlRecordService)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevStopTypeService = elevStopTypeService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _productService = productService;
            _urlRecordService = urlRecordService;
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Prepare ElevStopType product search model
        /// </summary>
        /// <param name="searchModel">ElevStopType product search model</param>
        /// <param name="elevStopType">ElevStopType</param>
        /// <returns>ElevStopType product search model</returns>
        protected virtual ElevStopTypeProductSearchModel PrepareElevStopTypeProductSearchModel(ElevStopTypeProductSearchModel searchModel,
             elev_stop_type elevStopType)
        {
            searchModel.ElevStopTypeId = elevStopType.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Check whether product is available in stock
        /// </summary>
        /// <param name="productId">Product id</param>
        /// <returns>Result</returns>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            // A product counts as in stock only when its total quantity is above zero, so a
            // product with zero or negative stock shows as not in store.
            return await _productService.GetTotalStockQuantityAsync(await _productService.GetProductByIdAsync(productId)) > 0;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare ElevStopType search model
        /// </summary>
        /// <param name="searchModel">ElevStopType search model</param>
        /// <returns>ElevStopType search model</returns>
        public virtual Task<ElevStopTypeSearchModel> PrepareElevStopTypeSearchModelAsync(ElevStopTypeSearchModel searchModel)
        {

            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged ElevStopType list model
        /// </summary>
        /// <param name="searchModel">ElevStopType search model</param>
        /// <returns>ElevStopType list model</returns>
        public virtual async Task<ElevStopTypeListModel> PrepareElevStopTypeListModelAsync(ElevStopTypeSearchModel searchModel)
        {

            //get ElevStopTypees
            var elevStopTypees = await _elevStopTypeService.GetAllElevStopTypesAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevStopTypeListModel().PrepareToGrid(searchModel, elevStopTypees, () =>
            {
                // Rows are mapped straight from the entity, with no localized values added.
                return elevStopTypees.Select(elevStopType =>
                {
                    //fill in model values from the entity
                    var elevStopTypeModel = elevStopType.ToModel<ElevStopTypeModel>();

                    return elevStopTypeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevStopType model
        /// </summary>
        /// <param name="model">ElevStopType model</param>
        /// <param name="elevStopType">ElevStopType</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevStopType model</returns>
        public virtual async Task<ElevStopTypeModel> PrepareElevStopTypeModelAsync(ElevStopTypeModel model,
            elev_stop_type elevStopType, bool excludeProperties = false)
        {
            // This stays null when there is no entity, so a new record gets empty locale entries
            // for each language.
            Func<ElevStopTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevStopType != null)
            {
                //fill in model values from the entity
                model ??= elevStopType.ToModel<ElevStopTypeModel>();

                //prepare nested search model
                PrepareElevStopTypeProductSearchModel(model.ElevStopTypeProductSearchModel, elevStopType);

                //fill in localized values from the entity
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Both trailing flags are off, so each field holds only the stored translation
                    // for that language, with no fallback to the default value; empty fields stay
                    // empty in the form.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevStopType, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevStopType, entity => entity.FullDescription, languageId, false, false);
                };
            }

            //prepare associated localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Prepare paged ElevStopType product list model
        /// </summary>
        /// <param name="searchModel">ElevStopType product search model</param>
        /// <param name="elevStopType">ElevStopType</param>
        /// <returns>ElevStopType product list model</returns>
        public virtual async Task<ElevStopTypeProductListModel> PrepareElevStopTypeProductListModelAsync(ElevStopTypeProductSearchModel searchModel,
            elev_stop_type elevStopType)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //get ElevStopType products
            var productElevStopTypes = await _elevStopTypeService.GetProductElevStopTypesByElevStopTypeIdAsync(elevStopType.Id,
                pageIndex: searchModel.Page - 1, 
                pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new ElevStopTypeProductListModel().PrepareToGridAsync(searchModel, productElevStopTypes, () =>
            {
                // Rows are mapped lazily while the grid is built, so every product and stock
                // lookup runs once for each row of the current page.
                return productElevStopTypes.SelectAwait(async productElevStopType =>
                {
                    //fill in model values from the entity
                    var elevStopTypeProductModel = productElevStopType.ToModel<ElevStopTypeProductModel>();

                    // Only an existing product is handled here: if no product matches the link's
                    // id, the lines below that read its name and description throw.
                    var prod = await _productService.GetProductByIdAsync(productElevStopType.ProductId);
                    elevStopTypeProductModel.ProductTypeName = prod.ProductType.ToString();
                    elevStopTypeProductModel.ProductName = prod.Name;
                    elevStopTypeProductModel.Decription = prod.FullDescription;
                    // This loads the product a second time for the stock check, so each row costs
                    // two product lookups plus a stock query.
                    elevStopTypeProductModel.InStore = await CheckProductInStoreAsync(productElevStopType.ProductId);

                    return elevStopTypeProductModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare product search model to add to the ElevStopType
        /// </summary>
        /// <param name="searchModel">Add product to ElevStopType search model</param>
        /// <returns>Add product to ElevStopType search model</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductToElevStopTypeSearchModelAsync(AddProductSearchModel searchModel)
        {

            //prepare available categories
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories, false);

            //prepare available manufacturers
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers, false);

            //prepare available product types
            await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

            //prepare grid
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged product list model to add to the ElevStopType
        /// </summary>
        /// <param name="searchModel">Add product to ElevStopType search model</param>
        /// <returns>Add product to ElevStopType list model</returns>
        public virtual async Task<AddProductListModel> PrepareAddProductToElevStopTypeListModelAsync(AddProductSearchModel searchModel)
        {

            //get products
            var products = await _productService.SearchProductsAsync(showHidden: true,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new AddProductListModel().PrepareToGridAsync(searchModel, products, () =>
            {
                return products.SelectAwait(async product =>
                {
                    var productModel = product.ToModel<ProductModel>();
                    // Language 0 with the default-value flag on gives the standard slug for the
                    // product.
                    productModel.SeName = await _urlRecordService.GetSeNameAsync(product, 0, true, false);

                    return productModel;
                });
            });

            return model;
        }

        #endregion
    }
}
