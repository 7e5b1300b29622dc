using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevStageTypeModelFactory : IElevStageTypeModelFactory
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly ILocalizedModelFactory localizedModelFactory;
        private readonly IProductService _productService;
        private readonly IStoreContext _storeContext;
        private readonly IStoreService _storeService;
        private readonly IUrlRecordService _urlRecordService;
        private readonly IWorkContext _workContext;
        private readonly ILocalizationService localizationService;

        #endregion

        #region Ctor

        public ElevStageTypeModelFactory(ICustomerService customerService,
                                         IElevStageTypeService elevStageTypeService,
                                         ILocalizedModelFactory localizedModelFactory,
                                         IProductService productService,
                                         IStoreContext storeContext,
                                         IStoreService storeService,
                                         IUrlRecordService urlRecordService,
                                         IWorkContext workContext,
                                         ILocalizationService localizationService)
        {
            _customerService = customerService;
            _elevStageTypeService = elevStageTypeService;
            this.localizedModelFactory = localizedModelFactory;
            _productService = productService;
            _storeContext = storeContext;
            _storeService = storeService;
            _urlRecordService = urlRecordService;
            _workContext = workContext;
            this.localizationService = localizationService;
        }

        #endregion

        #region Utilities
        /// <summary>
        /// Prepare elev-stage-type product search model
        /// </summary>
        /// <param name="searchModel">Elev-stage-type product search model</param>
        /// <param name="elevStageType">Elev-stage-type</param>
        /// <returns>Elev-stage-type product search model</returns>
        protected virtual ElevStageTypeProductSearchModel PrepareElevStageTypeProductSearchModel(
            ElevStageTypeProductSearchModel searchModel, elev_stage_type elevStageType)
        {
            // Precondition: elevStageType must not be null. The only caller shown invokes this
            // inside its non-null check.
            searchModel.ElevStageTypeId = elevStageType.Id;

            return searchModel;
        }

        /// <summary>
        /// Check product in store
        /// </summary>
        /// <param name="productId">Product identifier</param>
        /// <returns>True if product store mappings contain current store; Otherwise false</returns>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            //ignore if no or only one store
            var storesCount = await _storeService.GetAllStoresAsync();
            // With zero or one store there is nothing to restrict, so every product counts as
            // available.
            if (storesCount.Count <= 1)
                return true;

            //ignore for an owner
            if (await _customerService.IsAdminAsync(await _workContext.GetCurrentCustomerAsync()))
                return true;

            //try to get an existing storeMappings
            var storeMappings = await EngineContext.Current.Resolve<IStoreMappingService>().GetStoreMappingsAsync(
                await _productService.GetProductByIdAsync(productId));

            // A product with no store mappings is open to all stores. Only a mapped product is
            // limited to the stores it lists.
            if (storeMappings.Any())
            {
                //get current store
                var currentStore = await _storeContext.GetCurrentStoreAsync();

                // Only a mapping to the current store counts. For example, a product mapped to
                // stores 2 and 3 fails when viewed from store 1.
                return storeMappings.Any(sm => sm.StoreId == currentStore.Id);
            }

            //unassigned to store rows are allowed
            return true;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Prepare elev-stage-type search model
        /// </summary>
        /// <param name="searchModel">Elev-stage-type search model</param>
        /// <returns>Elev-stage-type search model</returns>
        public virtual Task<ElevStageTypeSearchModel> PrepareElevStageTypeSearchModelAsync(ElevStageTypeSearchModel searchModel)
        {
            // No defaults are applied; the model comes back exactly as passed in.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev-stage-type list model
        /// </summary>
        /// <param name="searchModel">Elev-stage-type search model</param>
        /// <returns>Elev-stage-type list model</returns>
        public virtual async Task<ElevStageTypeListModel> PrepareElevStageTypeListModelAsync(ElevStageTypeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new System.ArgumentNullException(nameof(searchModel));

            var elevStageTypees = await _elevStageTypeService.GetAllElevStageTypesAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            return new ElevStageTypeListModel().PrepareToGrid(searchModel, elevStageTypees, () =>
            {
                return elevStageTypees.Select(elevStageType =>
                {
                    //fill in model values from the entity
                    var elevStageTypeModel = elevStageType.ToModel<ElevStageTypeModel>();

                    return elevStageTypeModel;
                });
            });
        }

        /// <summary>
        /// Prepare elev-stage-type model
        /// </summary>
        /// <param name="model">Elev-stage-type model</param>
        /// <param name="elevStageType">Elev-stage-type</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev-stage-type model</returns>
        public virtual async Task<ElevStageTypeModel> PrepareElevStageTypeModelAsync(ElevStageTypeModel model, elev_stage_type elevStageType, bool excludeProperties = false)
        {
            if (elevStageType != null)
            {
                // A model that is passed in keeps its values. A new one is mapped from the entity
                // only when it is null.
                model ??= elevStageType.ToModel<ElevStageTypeModel>();

                //prepare nested search model
                this.PrepareElevStageTypeProductSearchModel(model.ElevStageTypeProductSearchModel, elevStageType);
                // One locale entry is built per language. The two false flags mean there is no
                // fallback to the default name, so an untranslated language gets an empty name.
                model.Locales = await localizedModelFactory.PrepareLocalizedModelsAsync<ElevStageTypeLocalizedModel>(async (locale, languageId) =>
                {
                    locale.Name = await localizationService.GetLocalizedAsync(elevStageType, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await localizationService.GetLocalizedAsync(elevStageType, entity => entity.FullDescription, languageId, false, false);
                });

            }

            return model;
        }

        /// <summary>
        /// Prepare paged elev-stage-type product list model
        /// </summary>
        /// <param name="searchModel">Elev-stage-type product search model</param>
        /// <param name="elevStageType">Elev-stage-type</param>
        /// <returns>Elev-stage-type product list model</returns>
        public virtual async Task<ElevStageTypeProductListModel> PrepareElevStageTypeProductListModelAsync(
            ElevStageTypeProductSearchModel searchModel, elev_stage_type elevStageType)
        {
            // Unlike the other list methods, this one checks the entity rather than the search
            // model.
            if (elevStageType == null)
                throw new System.ArgumentNullException(nameof(elevStageType));

            //get elev-stage-type products
            var productElevStageTypes = await _elevStageTypeService.GetProductElevStageTypesByElevStageTypeIdAsync(elevStageType.Id, searchModel.Page - 1, searchModel.PageSize);

            //prepare list model
            var model = await new ElevStageTypeProductListModel().PrepareToGridAsync(searchModel, productElevStageTypes, () =>
            {
                return productElevStageTypes.SelectAwait(async productElevStageType =>
                {
                    //fill in model values from the entity
                    var productElevStageTypeModel = productElevStageType.ToModel<ProductElevStageTypeModel>();

                    // Each row costs one product lookup by identifier.
                    productElevStageTypeModel.ProductName = (await _productService.GetProductByIdAsync(productElevStageType.ProductId))?.Name;

                    return productElevStageTypeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare product search model to add to the elev-stage-type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elev-stage-type</param>
        /// <returns>Product search model to add to the elev-stage-type</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductToElevStageTypeSearchModelAsync(AddProductSearchModel searchModel)
        {
            await Task.CompletedTask;
            return searchModel;
        }

        /// <summary>
        /// Prepare paged product list model to add to the elev-stage-type
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elev-stage-type</param>
        /// <returns>Product list model to add to the elev-stage-type</returns>
        public virtual async Task<AddProductListModel> PrepareAddProductToElevStageTypeListModelAsync(AddProductSearchModel searchModel)
        {
            if (searchModel == null)
                throw new System.ArgumentNullException(nameof(searchModel));

            //prepare filterable category identifiers
            var filterableCategoryIds = new System.Collections.Generic.List<int>();
            // A category id of 0 means "any category", so no category filter is added.
            if (searchModel.SearchCategoryId > 0)
                filterableCategoryIds.Add(searchModel.SearchCategoryId);

            //get products
            var products = await _productService.SearchProductsAsync(
                categoryIds: filterableCategoryIds,
                manufacturerIds: new System.Collections.Generic.List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize,
                showHidden: true
            );

            //prepare list model
            var model = await new AddProductListModel().PrepareToGridAsync(searchModel, products, () =>
            {
                return products.SelectAwait(async product =>
                {
                    //fill in model values from the entity
                    var productModel = product.ToModel<ProductModel>();

                    //fill in additional values (not existing in the entity)
                    productModel.SeName = await _urlRecordService.GetSeNameAsync(product, 0, true, false);

                    return productModel;
                });
            });

            return model;
        }

        #endregion
    }
}
