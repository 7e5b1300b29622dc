/*
 * Builds the admin view models for cabin records (elev_gen_cabin) and for picking catalog products
 * to attach to a cabin. Search-model methods fill dropdown lists and set the grid page size.
 * List-model methods pass the search filters to a service, turning the 1-based Page into a 0-based
 * page index, then map each entity to a model and look up display names by id. The single-cabin
 * method fills those names, points the nested product grid at the cabin's Id and can load
 * per-language texts. No state is kept between calls except the injected services.
 */
using LinqToDB;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Factories;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Services.Catalog;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevation cabin model factory implementation
/// </summary>
public partial class ElevGenCabinModelFactory : IElevGenCabinModelFactory
{
    #region Fields

    /// <summary>
    /// Injected services, assigned once in the constructor and only read afterwards.
    /// </summary>
    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevGenCabinService _elevGenCabinService;
    private readonly IElevManufactureOfService _elevManufactureOfService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    public ElevGenCabinModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                    IElevAdminModelFactory elevAdminModelFactory,
                                    IElevGenCabinService elevGenCabinService,
                                    IElevManufactureOfService elevManufactureOfService,
                                    ILocalizationService localizationService,
                                    ILocalizedModelFactory localizedModelFactory,
                                    IProductService productService)
    {
        _baseAdminModelFactory = baseAdminModelFactory;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevGenCabinService = elevGenCabinService;
        _elevManufactureOfService = elevManufactureOfService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _productService = productService;
    }

    #endregion

    /// <summary>
    /// Prepare paged product list model
    /// </summary>
    /// <param name="searchModel">Product search model</param>
    /// <param name="elevGenCabin">cabin generation</param>
    /// <returns>Product list model</returns>
    protected virtual ElevGenCabinProductSearchModel PrepareElevGenCabinProductSearchModel(ElevGenCabinProductSearchModel searchModel,
        elev_gen_cabin elevGenCabin)
    {
        // Both arguments are required. The method only copies the cabin Id into the search model,
        // so the product grid it drives is tied to that cabin.
        ArgumentNullException.ThrowIfNull(searchModel);
        ArgumentNullException.ThrowIfNull(elevGenCabin);

        searchModel.ElevGenCabinId = elevGenCabin.Id;

        return searchModel;
    }

    /// <summary>
    /// Fills the filter dropdowns of the product picker before setting the page size. The calls do
    /// not depend on one another, so their order does not matter.
    /// </summary>
    public virtual async Task<AddProductToElevGenCabinSearchModel> PrepareAddProductToElevGenCabinSearchModelAsync(AddProductToElevGenCabinSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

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

        // Sets the grid page size on the search model, which the list method below reads as
        // PageSize.
        searchModel.SetGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Searches the whole catalog, hidden products included, with the picker's filters. Page is
    /// 1-based and pageIndex is 0-based, so Page 3 with PageSize 15 asks for index 2. Category and
    /// manufacturer are always sent as one-element lists, even when their id is 0. A product type
    /// id of 0 or below is sent as null, and only a positive id is cast to ProductType.
    /// </summary>
    public virtual async Task<AddProductToElevGenCabinListModel> PrepareAddProductToElevGenCabinListModelAsync(AddProductToElevGenCabinSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        //get products
        var products = await _productService.SearchProductsAsync(showHidden: true,
            categoryIds: new List<int> { searchModel.SearchCategoryId },
            manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
            storeId: searchModel.SearchStoreId,
            vendorId: searchModel.SearchVendorId,
            productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
            keywords: searchModel.SearchProductName,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        // The grid is prepared synchronously. Each found product is mapped to the standard admin
        // ProductModel, with no extra lookups.
        var model = new AddProductToElevGenCabinListModel().PrepareToGrid(searchModel, products, () =>
        {
            return products.Select(product => product.ToModel<ProductModel>());
        });

        return model;
    }

    /// <summary>
    /// Prepare elevation cabin search model
    /// </summary>
    /// <param name="searchModel">Elevation cabin search model</param>
    /// <returns>Elevation cabin search model</returns>
    public virtual async Task<ElevGenCabinSearchModel> PrepareElevGenCabinSearchModelAsync(ElevGenCabinSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare available Manufactures
        await _elevAdminModelFactory.PrepareElevManufactureOfAsync(searchModel.AvailableManufactures,
            defaultItemText: await _localizationService.GetResourceAsync("Admin.Catalog.Products.List.SearchManufacturer.All"));

        //prepare grid
        searchModel.SetGridPageSize();

        // The manufacturer dropdown starts with the localized "all" entry, so the list can be left
        // unfiltered by manufacturer.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elevation cabin list model
    /// </summary>
    /// <param name="searchModel">Elevation cabin search model</param>
    /// <returns>Elevation cabin list model</returns>
    public virtual async Task<ElevGenCabinListModel> PrepareElevGenCabinListModelAsync(ElevGenCabinSearchModel searchModel)
    {
        // Cabins are filtered by manufacturer id and title text, and Page is converted to a
        // 0-based index.
        ArgumentNullException.ThrowIfNull(searchModel);

        //get elevation cabins
        var elevGenCabins = await _elevGenCabinService.GetAllElevGenCabinsAsync(
            elevManufactureOfId: searchModel.SearchManufactureId,
            searchText: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare list model
        var model = await new ElevGenCabinListModel().PrepareToGridAsync(searchModel, elevGenCabins, () =>
        {
            // For each cabin on the page, two more lookups run, one for the product and one for
            // the manufacturer. A page of 15 cabins can therefore cause up to 30 extra reads.
            return elevGenCabins.SelectAwait(async elevGenCabin =>
            {
                //elev gen elevator
                var elevGenCabinModel = elevGenCabin.ToModel<ElevGenCabinModel>();

                //fill in additional values (not existing in the entity)
                var product = await _productService.GetProductByIdAsync(elevGenCabin.ProductId);
                // If the product or manufacturer id matches no record, the null-conditional leaves
                // that name null instead of failing.
                elevGenCabinModel.ProductName = product?.Name;
                elevGenCabinModel.ElevManufactureOf = (await _elevManufactureOfService.GetElevManufactureOfByIdAsync(elevGenCabin.ElevManufactureOfId))?.Name;

                return elevGenCabinModel;
            });
        });

        // The list model holds only the current page, along with the paging data from the service
        // result.
        return model;
    }

    /// <summary>
    /// Prepare elevation cabin model
    /// </summary>
    /// <param name="model">Elevation cabin model</param>
    /// <param name="elevGenCabin">Elevation cabin</param>
    /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
    /// <returns>Elevation cabin model</returns>
    public virtual async Task<ElevGenCabinModel> PrepareElevGenCabinModelAsync(ElevGenCabinModel model,
        elev_gen_cabin elevGenCabin, bool excludeProperties = false )
    {
        // A null cabin means a blank create form: the block is skipped and only the manufacturer
        // dropdown is filled. In that case the caller must pass a non-null model, because
        // AvailableManufactureOf is read from it below.
        if (elevGenCabin != null)
        {
            //fill in model values from the entity
            model ??= elevGenCabin.ToModel<ElevGenCabinModel>();
            // A model passed in is kept as it is, for example posted values shown again. Only a
            // null model is mapped from the entity. The product and manufacturer names are looked
            // up again in both cases.
            model.ProductName = (await _productService.GetProductByIdAsync(elevGenCabin.ProductId))?.Name;
            model.ElevManufactureOf =
                (await _elevManufactureOfService.GetElevManufactureOfByIdAsync(elevGenCabin.ElevManufactureOfId))?.Name;

            //prepare nested search model
            PrepareElevGenCabinProductSearchModel(model.ElevGenCabinProductSearchModel, elevGenCabin);

            // When excludeProperties is true, Locales is left as it came in, so posted
            // translations are not overwritten.
            if (!excludeProperties)
            {
                // Runs the callback once per language. Each call reads the values stored for that
                // language. The two false arguments turn off fallback to the entity's own value
                // and the published-language check, so a language with no translation gives an
                // empty field.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevGenCabinLocalizedModel>(
                    async (locale, languageId) =>
                    {
                        locale.Name = await _localizationService.GetLocalizedAsync(
                                elevGenCabin, product => product.Name,
                                languageId, false, false);

                        locale.Description = await _localizationService.GetLocalizedAsync(
                                elevGenCabin, product => product.Description,
                                languageId, false, false);

                        locale.EmergencyLighting = await _localizationService.GetLocalizedAsync(
                                elevGenCabin, product => product.EmergencyLighting,
                                languageId, false, false);
                    });
            }
        }

        //prepare available manufacturers
        await _elevAdminModelFactory.PrepareElevManufactureOfAsync(model.AvailableManufactureOf);

        // The same instance that was passed in, or the newly mapped one.
        return model;
    }

    /// <summary>
    /// Prepare paged elevation cabin product list model
    /// </summary>
    /// <param name="searchModel">Elevation cabin product search model</param>
    /// <param name="elevGenCabin">Elevation cabin</param>
    /// <returns>Elevation cabin product list model</returns>
    public virtual async Task<ElevGenCabinProductListModel> PrepareElevGenCabinProductListModelAsync(
        ElevGenCabinProductSearchModel searchModel, elev_gen_cabin elevGenCabin)
    {
        // Both arguments are required, because the cabin's Id selects the linked products.
        ArgumentNullException.ThrowIfNull(searchModel);
        // Every link for the cabin is loaded, then ToPagedList cuts out the requested page in
        // memory using the search model's Page and PageSize.
        ArgumentNullException.ThrowIfNull(elevGenCabin);

        //get elevation cabin products
        var elevGenCabinProducts = (await _elevGenCabinService.GetAllElevGenCabinDProductsAsync(elevGenCabin.Id)).ToPagedList(searchModel);

        //prepare list model
        var model = await new ElevGenCabinProductListModel().PrepareToGridAsync(searchModel, elevGenCabinProducts, () =>
        {
            return elevGenCabinProducts.SelectAwait(async elevGenCabinProduct =>
            {
                //fill in model values from the entity
                var elevGenCabinModel = elevGenCabinProduct.ToModel<ElevGenCabinProductModel>();

                //fill in additional values (not existing in the entity)
                var product = await _productService.GetProductByIdAsync(elevGenCabinProduct.ProductId);
                // Here the product is read without a null check, so each link must reference an
                // existing product. The cabin list above tolerates a missing one instead.
                elevGenCabinModel.ProductName = product.Name;

                return elevGenCabinModel;
            });
        });

        // Each row carries the mapped link plus its product name.
        return model;
    }

    /// <summary>
    /// Prepare elevation cabin model search model
    /// </summary>
    /// <param name="searchModel">Elevation cabin product search model</param>
    /// <returns>Elevation cabin product search model</returns>
    public Task<ElevGenCabinProductSearchModel> PrepareElevGenCabinProductSearchModelAsync(ElevGenCabinProductSearchModel searchModel)
    {
        // Returns the given search model unchanged, as an already completed task. It does not set
        // the cabin id or the grid page size.
        return Task.FromResult(searchModel);
    }
}
