using AutoMapper.Internal;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Logging;
using Nop.Services.Media;
using Nop.Services.Orders;
using Nop.Services.Plugins;
using System.Threading.Tasks;
using Nop.Services.Security;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Services.Tax;
using Nop.Services.Vendors;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Linq;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using System.Collections.Generic;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Factories;
using Nop.Services.Catalog;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev gen emergency security model factory
    /// </summary>
    public partial class ElevGenEmergencySecurityModelFactory : IElevGenEmergencySecurityModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly IElevGenEmergencySecurityService _elevGenEmergencySecurityService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevGenEmergencySecurityModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                                    IElevGenEmergencySecurityService elevGenEmergencySecurityService,
                                                    ILocalizationService localizationService,
                                                    ILocalizedModelFactory localizedModelFactory,
                                                    IProductService productService)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevGenEmergencySecurityService = elevGenEmergencySecurityService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _productService = productService;
        }

        #endregion

        #region Methods

/// <summary>
    /// Prepare product search model to add to the elev gen emergency security
    /// </summary>
    /// <param name="searchModel">Product search model to add to the elev gen emergency security</param>
    /// <returns>Product search model to add to the elev gen emergency security</returns>
    public virtual async Task<AddProductToElevGenEmergencySecuritySearchModel> PrepareAddProductToElevGenEmergencySecuritySearchModelAsync(AddProductToElevGenEmergencySecuritySearchModel searchModel)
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

        return searchModel;
    }

    /// <summary>
    /// Prepare paged product list model to add to the elev gen emergency security
    /// </summary>
    /// <param name="searchModel">Product search model to add to the elev gen emergency security</param>
    /// <returns>Product list model to add to the elev gen emergency security</returns>
    public virtual async Task<AddProductToElevGenEmergencySecurityListModel> PrepareAddProductToElevGenEmergencySecurityListModelAsync(AddProductToElevGenEmergencySecuritySearchModel searchModel)
    {
        // The category id goes in unchanged, so 0 from an unset filter is passed as a list holding
        // 0.
        var categoryIds = new List<int> { searchModel.SearchCategoryId };

        //0 - all (according to "ShowHidden" parameter)
        //1 - published only
        //2 - unpublished only
        bool? overridePublished = searchModel.SearchPublishedId == 0 ? null
            //published only
                : searchModel.SearchPublishedId == 1 ? true
            //unpublished only
                : false;
            
        // The grid's Page is 1-based while the service takes a 0-based index: Page 1 asks for
        // pageIndex 0. A SearchProductTypeId of 0 or less sends null, so every product type
        // matches.
        var products = await _productService.SearchProductsAsync(categoryIds: categoryIds,
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                overridePublished: overridePublished,
                orderBy: (ProductSortingEnum)searchModel.SearchProductOrder,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        // PrepareToGrid reads the total count and paging from the paged products, and the callback
        // only supplies the rows for the current page.
        var model = new AddProductToElevGenEmergencySecurityListModel().PrepareToGrid(searchModel, products, () =>
        {
            return products.Select(product =>
            {
                // Each product is mapped as a plain ProductModel, with no extra fields filled in
                // here.
                var productModel = product.ToModel<ProductModel>();

                return productModel;
            });
        });

        return model;
    }

        /// <summary>
    /// Prepare paged elev gen emergency security list model
    /// </summary>
    /// <param name="searchModel">Elev gen emergency security search model</param>
    /// <returns>Elev gen emergency security list model</returns>
    public virtual async Task<ElevGenEmergencySecurityListModel> PrepareElevGenEmergencySecurityListModelAsync(ElevGenEmergencySecuritySearchModel searchModel)
    {
        //get elev gen emergency security
        var elevGenEmergencySecuritys = await _elevGenEmergencySecurityService.GetAllElevGenEmergencySecuritysAsync(searchText: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare list model
        var model = new ElevGenEmergencySecurityListModel().PrepareToGrid(searchModel, elevGenEmergencySecuritys, () =>
        {
            //fill in model values from the entity
            return elevGenEmergencySecuritys.Select(elevGenEmergencySecurity =>
            {
                // Rows come straight from the entity mapping, so no product name or other lookup
                // is added to this list.
                return elevGenEmergencySecurity.ToModel<ElevGenEmergencySecurityModel>();
            });
        });

        return model;
    }

        /// <summary>
    /// Prepare elev gen emergency security model
    /// </summary>
    /// <param name="model">Elev gen emergency security model</param>
    /// <param name="elevGenEmergencySecurity">Elev gen emergency security</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>Elev gen emergency security model</returns>
    public virtual async Task<ElevGenEmergencySecurityModel> PrepareElevGenEmergencySecurityModelAsync(ElevGenEmergencySecurityModel model,
        elev_gen_emergency_security elevGenEmergencySecurity, bool excludeProperties = false)
    {
        // This stays null when there is no entity, so a new record gets locale entries with
        // nothing filled in.
        Func<ElevGenEmergencySecurityLocalizedModel, int, Task> localizedModelConfiguration = null;

        // A model passed in by the caller, such as one posted back after a failed save, is kept
        // over a fresh mapping. excludeProperties only decides whether locales are rebuilt.
        if (elevGenEmergencySecurity != null)
        {
            //fill in model values from the entity
            model ??= elevGenEmergencySecurity.ToModel<ElevGenEmergencySecurityModel>();

            //define localized model configuration action
            localizedModelConfiguration = async (locale, languageId) =>
            {
                // The two false arguments keep the stored value for this language only, with no
                // fallback to the default text, so empty locale fields stay empty in the editor.
                locale.Name = await _localizationService.GetLocalizedAsync(elevGenEmergencySecurity, entity => entity.Name, languageId, false, false);
                locale.Description = await _localizationService.GetLocalizedAsync(elevGenEmergencySecurity, entity => entity.Description, languageId, false, false);
                locale.ElectricalConnectionsName = await _localizationService.GetLocalizedAsync(elevGenEmergencySecurity, entity => entity.ElectricalConnectionsName, languageId, false, false);
                locale.ElectricalConnectionsNameDescription = await _localizationService.GetLocalizedAsync(elevGenEmergencySecurity, entity => entity.ElectricalConnectionsNameDescription, languageId, false, false);
            };
        }

        //prepare nested search model
        PrepareElevGenEmergencySecurityProductSearchModel(model.ElevGenEmergencySecurityProductSearchModel, elevGenEmergencySecurity);

        //prepare model localized properties
        if (!excludeProperties)
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

        // The nested product search model is prepared even when the entity is null, so a create
        // screen still gets its grid settings.
        return model;
    }

        /// <summary>
        /// Prepare paged elev gen emergency security product list model
        /// </summary>
        /// <param name="searchModel">Elev gen emergency security product search model</param>
        /// <param name="elevGenEmergencySecurity">Elev gen emergency security</param>
        /// <returns>Elev gen emergency security product list model</returns>
        public virtual async Task<ElevGenEmergencySecurityProductListModel> PrepareElevGenEmergencySecurityProductListModelAsync(ElevGenEmergencySecurityProductSearchModel searchModel,
        elev_gen_emergency_security elevGenEmergencySecurity)
        {
            // Product rows can only be listed under a saved entity, so a null entity fails here
            // instead of returning an empty grid.
            if (elevGenEmergencySecurity == null)
                throw new ArgumentNullException(nameof(elevGenEmergencySecurity));

            //get elev gen emergency security products
            var elevGenEmergencySecurityProducts = (await _elevGenEmergencySecurityService.GetAllElevGenEmergencySecurityDProductsAsync(elevGenEmergencySecurity.Id))
                .ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevGenEmergencySecurityProductListModel().PrepareToGridAsync(searchModel, elevGenEmergencySecurityProducts, () =>
            {
                // Paging is applied in memory by ToPagedList after all links for the entity are
                // loaded, and each row on the page then makes its own product query.
                return elevGenEmergencySecurityProducts.SelectAwait(async elevGenEmergencySecurityProduct =>
                {
                    var elevGenEmergencySecurityProductModel = new ElevGenEmergencySecurityProductModel
                    {
                        Id = elevGenEmergencySecurityProduct.Id,
                        ElevGenEmergencySecurityId = elevGenEmergencySecurityProduct.ElevGenEmergencySecurityId
                    };

                    var product = await 
                    _productService.GetProductByIdAsync(elevGenEmergencySecurityProduct.ProductId);

                    // When a linked product has been deleted, ProductId and ProductName keep their
                    // defaults while the link row still shows its own values.
                    if (product != null)
                    {
                        elevGenEmergencySecurityProductModel.ProductId = product.Id;
                        elevGenEmergencySecurityProductModel.ProductName = product.Name;
                    }

                    return elevGenEmergencySecurityProductModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev gen emergency security search model
        /// </summary>
        /// <param name="searchModel">Elev gen emergency security search model</param>
        /// <returns>Elev gen emergency security search model</returns>
        public virtual Task<ElevGenEmergencySecuritySearchModel> PrepareElevGenEmergencySecuritySearchModelAsync(ElevGenEmergencySecuritySearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare elev gen emergency security product search model
        /// </summary>
        /// <param name="searchModel">Elev gen emergency security product search model</param>
        /// <returns>Elev gen emergency security product search model</returns>
        public virtual Task<ElevGenEmergencySecurityProductSearchModel> PrepareElevGenEmergencySecurityProductSearchModelAsync(ElevGenEmergencySecurityProductSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Prepare the product search model of an elev gen emergency security (the grid of its linked products)
        /// </summary>
        /// <param name="searchModel">Elev gen emergency security product search model</param>
        /// <param name="elevGenEmergencySecurity">Elev gen emergency security; null on a new record</param>
        /// <returns>Elev gen emergency security product search model</returns>
        protected virtual ElevGenEmergencySecurityProductSearchModel PrepareElevGenEmergencySecurityProductSearchModel(ElevGenEmergencySecurityProductSearchModel searchModel,
            elev_gen_emergency_security elevGenEmergencySecurity)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            if (elevGenEmergencySecurity != null)
                searchModel.ElevGenEmergencySecurityId = elevGenEmergencySecurity.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        #endregion
    }
}
