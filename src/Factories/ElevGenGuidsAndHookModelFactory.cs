using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Discounts;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Orders;
using Nop.Core.Domain.Security;
using Nop.Core.Domain.Seo;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Core.Domain.Vendors;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Configuration;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevGenGuidsAndHook model factory implementation
    /// </summary>
    public partial class ElevGenGuidsAndHookModelFactory : IElevGenGuidsAndHookModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevGenGuidsAndHookService _elevGenGuidsAndHookService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly EevatorSettings _pluginSetting;
        private readonly IProductService _productService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        public ElevGenGuidsAndHookModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                               IElevGenGuidsAndHookService elevGenGuidsAndHookService,
                                               ILocalizedModelFactory localizedModelFactory,
                                               EevatorSettings pluginSetting,
                                               IProductService productService,
                                               ILocalizationService localizationService)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevGenGuidsAndHookService = elevGenGuidsAndHookService;
            _localizedModelFactory = localizedModelFactory;
            _pluginSetting = pluginSetting;
            _productService = productService;
            _localizationService = localizationService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare ElevGenGuidsAndHookProduct search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHookProduct search model</param>
        /// <param name="elevGenGuidsAndHook">elevGenGuidsAndHook</param>
        /// <returns>ElevGenGuidsAndHookProduct search model</returns>
        protected virtual ElevGenGuidsAndHookProductSearchModel PrepareElevGenGuidsAndHookProductSearchModel(ElevGenGuidsAndHookProductSearchModel searchModel, elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            // Both checks run before anything is written, so a bad call leaves the search model
            // untouched.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevGenGuidsAndHook == null)
                throw new ArgumentNullException(nameof(elevGenGuidsAndHook));

            //prepare model
            searchModel.ElevGenGuidsAndHookId = elevGenGuidsAndHook.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The nested grid is bound to this record through ElevGenGuidsAndHookId. Product rows
            // are later fetched by that id.
            return searchModel;
        }

        /// <summary>
        /// Prepare add product search model
        /// </summary>
        /// <param name="searchModel">Add product search model</param>
        /// <returns>Add product search model</returns>
        public virtual async Task<AddProductToElevGenGuidsAndHookSearchModel> PrepareAddProductToElevGenGuidsAndHookSearchModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel)
        {
            //prepare available categories
            await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

            //prepare available manufacturers
            await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

            //prepare available stores
            await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

            //prepare available vendors
            await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

            //prepare available product types
            await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The lists are filled in the order given, each appended into the collection the model
            // already holds. Calling this twice on one model would list every entry twice.
            return searchModel;
        }

        /// <summary>
        /// Prepare AddProductToElevGenGuidsAndHook list model
        /// </summary>
        /// <param name="searchModel">AddProductToElevGenGuidsAndHook search model</param>
        /// <returns>AddProductToElevGenGuidsAndHook list model</returns>
        public virtual async Task<AddProductToElevGenGuidsAndHookListModel> PrepareAddProductToElevGenGuidsAndHookListModelAsync(AddProductToElevGenGuidsAndHookSearchModel searchModel)
        {
            //get products
            var products = await _productService.GetAllProductsAsync(showHidden: true, categoryIds: new List<int> { searchModel.elevmethodFilter == 52 ? _pluginSetting.ElevGenGuides : _pluginSetting.ElevGenHook }, pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductToElevGenGuidsAndHookListModel().PrepareToGrid(searchModel, products, () =>
            {
                // Only one page of products is held here, and it is limited to a single category
                // taken from plugin settings. An elevmethodFilter of 52 selects the ElevGenGuides
                // category; any other value, including unset, selects ElevGenHook. Hidden products
                // are included.
                return products.Select(product =>
                {
                    //fill in model values from the entity
                    var productModel = product.ToModel<ProductModel>();

                    // Rows use the stock admin ProductModel, so the grid columns follow that
                    // model's fields.
                    return productModel;
                });
            });

            // The paging totals come from the product query, not from the mapped rows.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenGuidsAndHook search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
        /// <returns>ElevGenGuidsAndHook search model</returns>
        public virtual Task<ElevGenGuidsAndHookSearchModel> PrepareElevGenGuidsAndHookSearchModelAsync(ElevGenGuidsAndHookSearchModel searchModel)
        {
            // Returns the model unchanged, with no page size set. Unlike the protected product
            // search helper, nothing is prepared here.
            return Task.FromResult(searchModel);
        }
        /// <summary>
        /// Prepare ElevGenGuidsAndHook list model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHook search model</param>
        /// <returns>ElevGenGuidsAndHook list model</returns>
        public virtual async Task<ElevGenGuidsAndHookListModel> PrepareElevGenGuidsAndHookListModelAsync(ElevGenGuidsAndHookSearchModel searchModel)
        {
            //get ElevGenGuidsAndHook
            var elevGenGuidsAndHooks = await _elevGenGuidsAndHookService.GetAllElevGenGuidsAndHooksAsync(searchModel.SearchTitle,
                searchModel.Page - 1, searchModel.PageSize);

            //prepare grid model
            var model = new ElevGenGuidsAndHookListModel().PrepareToGrid(searchModel, elevGenGuidsAndHooks, () =>
            {
                // Rows are mapped from the entity only. No product name is looked up here, unlike
                // the external plate list.
                return elevGenGuidsAndHooks.Select(elevGenGuidsAndHook =>
                {
                    //fill in model values from the entity
                    var elevGenGuidsAndHookModel = elevGenGuidsAndHook.ToModel<ElevGenGuidsAndHookModel>();

                    // Each row holds just what the AutoMapper profile copies, so a new entity
                    // column shows only once it is mapped.
                    return elevGenGuidsAndHookModel;
                });
            });

            // The page and the totals come from the same paged query, so the count and the rows
            // agree.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenGuidsAndHook model
        /// </summary>
        /// <param name="model">ElevGenGuidsAndHook model</param>
        /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevGenGuidsAndHook model</returns>
        public virtual async Task<ElevGenGuidsAndHookModel> PrepareElevGenGuidsAndHookModelAsync(ElevGenGuidsAndHookModel model,
            elev_gen_guids_and_hook elevGenGuidsAndHook, bool excludeProperties = false)
        {
            // A null entity means a create form. The passed model is kept and no nested product
            // search is prepared, since there is no id to bind it to.
            if (elevGenGuidsAndHook != null)
            {
                //fill in model values from the entity
                model ??= elevGenGuidsAndHook.ToModel<ElevGenGuidsAndHookModel>();

                //prepare nested search model
                PrepareElevGenGuidsAndHookProductSearchModel(model.ElevGenGuidsAndHookProductSearchModel, elevGenGuidsAndHook);
            }

            //prepare model locales
            if (!excludeProperties && elevGenGuidsAndHook != null)
            {
                // Each language gets every localizable field listed below. A field added to the
                // entity but not added here shows blank in that language's tab. The model's
                // Locales must have a matching property for each field.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenGuidsAndHookLocalizedModel>(async (locale, languageId) =>
                {
                    // The false, false arguments mean an untranslated field stays empty instead of
                    // showing the base text.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevGenGuidsAndHook, entity => entity.Description, languageId, false, false);
                    // AdditionalInfo is the only field here without a _val partner.
                    // From Ref_Plane onwards the value half is spelled _Val with a capital V, so
                    // the entity and locale model must use the same spelling.
                });
            }

            // The model is returned as the caller passed it when the entity was null.
            return model;
        }

        /// <summary>
        /// Prepare paged ElevGenGuidsAndHookProduct list model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHookProduct search model</param>
        /// <param name="elevGenGuidsAndHook">ElevGenGuidsAndHook</param>
        /// <returns>ElevGenGuidsAndHookProduct list model</returns>
        public virtual async Task<ElevGenGuidsAndHookProductListModel> PrepareElevGenGuidsAndHookProductListModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel, elev_gen_guids_and_hook elevGenGuidsAndHook)
        {
            //get ElevGenGuidsAndHook products
            var elevGenGuidsAndHookProducts = (await _elevGenGuidsAndHookService.GetAllElevGenGuidsAndHookDProductsAsync(elevGenGuidsAndHook.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevGenGuidsAndHookProductListModel().PrepareToGridAsync(searchModel, elevGenGuidsAndHookProducts, () =>
            {
                // The association rows are all loaded and then paged in memory by ToPagedList.
                // Only the current page is mapped, with one product query per row.
                return elevGenGuidsAndHookProducts.SelectAwait(async elevGenGuidsAndHookProduct =>
                {
                    // Each row's name comes from a separate lookup by ProductId.
                    var product = await _productService.GetProductByIdAsync(elevGenGuidsAndHookProduct.ProductId);

                    //fill in model values from the entity
                    return new ElevGenGuidsAndHookProductModel
                    {
                        Id = elevGenGuidsAndHookProduct.Id,
                        ElevGenGuidsAndHookId = elevGenGuidsAndHookProduct.ElevGenGuidsAndHookId,
                        ProductId = elevGenGuidsAndHookProduct.ProductId,
                        ProductName = product.Name
                    };
                });
            });

            // The paging totals count every association of this record, not just the rows on the
            // current page.
            return model;
        }

        /// <summary>
        /// Prepare ElevGenGuidsAndHookProduct search model
        /// </summary>
        /// <param name="searchModel">ElevGenGuidsAndHookProduct search model</param>
        /// <returns>ElevGenGuidsAndHookProduct search model</returns>
        public Task<ElevGenGuidsAndHookProductSearchModel> PrepareElevGenGuidsAndHookProductSearchModelAsync(ElevGenGuidsAndHookProductSearchModel searchModel)
        {
            // Returns the model unchanged. The record id and the page size are set only by the
            // protected overload that takes the entity.
            return Task.FromResult(searchModel);
        }
        #endregion
    }
}
