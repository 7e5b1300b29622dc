using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevator changed parts assaies model factory implementation
/// </summary>
public partial class ElevChangedPartsAssayModelFactory : IElevChangedPartsAssayModelFactory
{
    #region Fields

    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevChangedPartsAssayDetailService _elevChangedPartsAssayDetailService;
    private readonly IElevChangedPartsAssayService _elevChangedPartsAssayService;
    private readonly IElevCorporationService _elevCorporationService;
    private readonly IElevStatusReportService _elevStatusReportService;
    private readonly ILocalizationService _localizationService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IProductService _productService;

    #endregion

    #region Ctor

    public ElevChangedPartsAssayModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                             IElevAdminModelFactory elevAdminModelFactory,
                                             IElevChangedPartsAssayDetailService elevChangedPartsAssayDetailService,
                                             IElevChangedPartsAssayService elevChangedPartsAssayService,
                                             IElevCorporationService elevCorporationService,
                                             IElevStatusReportService elevStatusReportService,
                                             ILocalizationService localizationService,
                                             ILocalizedModelFactory localizedModelFactory,
                                             IProductService productService)
    {
        _baseAdminModelFactory = baseAdminModelFactory;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevChangedPartsAssayDetailService = elevChangedPartsAssayDetailService;
        _elevChangedPartsAssayService = elevChangedPartsAssayService;
        _elevCorporationService = elevCorporationService;
        _elevStatusReportService = elevStatusReportService;
        _localizationService = localizationService;
        _localizedModelFactory = localizedModelFactory;
        _productService = productService;
    }

    #endregion

    #region Utilities

    /// <summary>
    /// Prepare elevator changed parts assay details search model
    /// </summary>
    /// <param name="searchModel">Elevator changed parts assay detail search model</param>
    /// <param name="elevChangedPartsAssay">Elevator changed parts assay</param>
    /// <returns>Elevator changed parts assay detail search model</returns>
    protected virtual ElevChangedPartsAssayDetailSearchModel PrepareElevChangedPartsAssayDetailSearchModel(
        ElevChangedPartsAssayDetailSearchModel searchModel, elev_changed_parts_assay elevChangedPartsAssay)
    {
        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        //prepare nested search model
        searchModel.ElevChangedPartsAssayId = elevChangedPartsAssay.Id;

        // The detail grid uses the popup page size and is tied to this assay's Id so its list
        // requests load only its lines.
        return searchModel;
    }

    #endregion

    #region Methods

    /// <summary>
    /// Prepare add product to elevator changed parts assay search model
    /// </summary>
    /// <param name="searchModel">Add product to elevator changed parts assay search model</param>
    /// <returns>Add product to elevator changed parts assay search model</returns>
    public virtual async Task<AddProductToElevChangedPartsAssaySearchModel> PrepareAddProductToElevChangedPartsAssaySearchModelAsync(AddProductToElevChangedPartsAssaySearchModel searchModel)
    {
        // Each available list is filled in place on the search model before paging is set.
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare available categories
        await _baseAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

        //prepare available manufacturers
        await _baseAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

        //prepare available vendors
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

        //prepare available product types
        await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        // The same instance is returned with its dropdowns and popup page size filled.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged product list model to add to the elevator changed parts assay
    /// </summary>
    /// <param name="searchModel">Add product to elevator changed parts assay search model</param>
    /// <returns>Add product to elevator changed parts assay list model</returns>
    public virtual async Task<AddProductToElevChangedPartsAssayListModel> PrepareAddProductToElevChangedPartsAssayListModelAsync(AddProductToElevChangedPartsAssaySearchModel searchModel)
    {
        // Category and manufacturer ids are always sent as one-element lists, so an unselected
        // zero is passed on as it stands.
        ArgumentNullException.ThrowIfNull(searchModel);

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

        //prepare grid model
        var model = new AddProductToElevChangedPartsAssayListModel().PrepareToGrid(searchModel, products, () =>
        {
            // Products are mapped with the admin catalog ProductModel, so the picker grid shows
            // the standard product columns.
            return products.Select(product =>
            {
                //fill in model values from the entity
                var productModel = product.ToModel<ProductModel>();

                return productModel;
            });
        });

        // Holds only the current page of products with the paging totals from the search.
        return model;
    }

    /// <summary>
    /// Prepare elevator changed parts assay search model
    /// </summary>
    /// <param name="searchModel">Elevator changed parts assay search model</param>
    /// <returns>Elevchanged parts assay search model</returns>
    public virtual Task<ElevChangedPartsAssaySearchModel> PrepareElevChangedPartsAssaySearchModelAsync(ElevChangedPartsAssaySearchModel searchModel)
    {
        // A null search model is rejected before the page size is set on it.
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare page parameters
        searchModel.SetGridPageSize();

        // Nothing is awaited, so a completed task is returned directly.
        return Task.FromResult(searchModel);
    }

    /// <summary>
    /// Prepare paged elevator changed parts assay list model
    /// </summary>
    /// <param name="searchModel">Elevator changed parts assay search model</param>
    /// <returns>Elevator changed parts assay list model</returns>
    public virtual async Task<ElevChangedPartsAssayListModel> PrepareElevChangedPartsAssayListModelAsync(ElevChangedPartsAssaySearchModel searchModel)
    {
        // Hidden assays are included and Page is converted from one-based to a zero-based index.
        ArgumentNullException.ThrowIfNull(searchModel);

        //get elevator changed parts assays
        var elevChangedPartsAssays = await _elevChangedPartsAssayService.GetAllElevChangedPartsAssaysAsync(searchText: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

        //prepare list model
        var model = await new ElevChangedPartsAssayListModel().PrepareToGridAsync(searchModel, elevChangedPartsAssays, () =>
        {
            // Each row is awaited one after another, so a page of n rows costs up to 2n lookups.
            return elevChangedPartsAssays.SelectAwait(async elevChangedPartsAssay =>
            {
                //fill in model values from the entity
                var elevChangedPartsAssayModel = elevChangedPartsAssay.ToModel<ElevChangedPartsAssayModel>();

                //fill in additional values (not existing in the entity)
                elevChangedPartsAssayModel.StatusReportName = elevChangedPartsAssay.ElevStatusReportId > 0
                    ? (await _elevStatusReportService.GetElevStatusReportByIdAsync(elevChangedPartsAssay.ElevStatusReportId))?.Title
                    : string.Empty;
                // A missing id gives an empty string, but an id whose record no longer exists
                // gives null from the null-conditional.
                elevChangedPartsAssayModel.CorporateName = elevChangedPartsAssay.CorporateId.HasValue
                    ? (await _elevCorporationService.GetElevCorporationByIdAsync(elevChangedPartsAssay.CorporateId.Value))?.Name
                    : string.Empty;

                // The status and company names are display text only and are not written back to
                // the entity.
                return elevChangedPartsAssayModel;
            });
        });

        // Holds only the current page with the paging totals from the service.
        return model;
    }

    /// <summary>
    /// Prepare elevator changed parts assayy model
    /// </summary>
    /// <param name="model">Elevator changed parts assayy model</param>
    /// <param name="elevChangedPartsAssay">Elevator changed parts assayy</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>Elevator changed parts assayy model</returns>
    public virtual async Task<ElevChangedPartsAssayModel> PrepareElevChangedPartsAssayModelAsync(ElevChangedPartsAssayModel model,
        elev_changed_parts_assay elevChangedPartsAssay, bool excludeProperties = false)
    {
        // Yields an empty string both for a null id and for an id with no matching record, unlike
        // the list method, which can yield null.
        Task<string> getElevStatusReportAsync(int? statusReportId)
        {
            // The continuation runs on the default scheduler, and reading Result there is safe
            // because the task has already finished.
            return statusReportId == null
                 ? Task.FromResult(string.Empty)
                 : _elevStatusReportService.GetElevStatusReportByIdAsync(statusReportId.Value)
                 is Task<elev_status_report> reportTask
                 ? reportTask.ContinueWith(report => report.Result?.Title ?? string.Empty, TaskScheduler.Default)
                 : Task.FromResult(string.Empty);
        }

        // Follows the same rule as the status lookup: a missing id or a missing record becomes an
        // empty string.
        Task<string> getElevCorporationAsync(int? corpId)
        {
            return corpId == null
                ? Task.FromResult(string.Empty)
                : _elevCorporationService.GetElevCorporationByIdAsync(corpId.Value)
                    is Task<elev_corporation> corpTask
                    ? corpTask.ContinueWith(corp => corp.Result?.Name ?? string.Empty, TaskScheduler.Default)
                    : Task.FromResult(string.Empty);
        }

        // A new assay (no entity) keeps the model it was given; a null model is built from the
        // entity by the mapper.
        if (elevChangedPartsAssay != null)
        {
            //fill in model values from the entity
            model ??= elevChangedPartsAssay.ToModel<ElevChangedPartsAssayModel>();
            model.ElevChangedPartsAssayDetailSearchModel = PrepareElevChangedPartsAssayDetailSearchModel(model.ElevChangedPartsAssayDetailSearchModel, elevChangedPartsAssay);
        }

        // Locales are rebuilt only when excludeProperties is false, so posted values are kept;
        // dropdowns and names are filled on every call.
        if (!excludeProperties)
            // Translations are loaded without falling back to the default value, so untranslated
            // languages stay empty.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevChangedPartsAssayLocalizedModel>(async (locale, languageId) =>
                    {
                        if (elevChangedPartsAssay != null)
                            locale.Title = await _localizationService.GetLocalizedAsync(elevChangedPartsAssay, e => e.Title, languageId, false, false);
                    });

        // These ids are read once and used both to mark the selected option and to look up the
        // shown name.
        var statusId = (int?)model.ElevStatusReportId;
        var corpId = model.CorporateId;

        // Selection is reset on every item, so only the option whose value parses to the
        // stored id is marked and a null id selects none.
        var statuses = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevStatusReportAsync(statuses);
        model.AvailableStatusReports = statuses
                    .Select(status =>
                    {
                        var isSelected = int.TryParse(status.Value, out var itemId) && itemId == statusId;
                        status.Selected = isSelected;
                        return status;
                    }).ToList();

        // The name is looked up separately even though the list already holds the matching
        // option.
        model.StatusReportName = await getElevStatusReportAsync(statusId);

        // The same selection rule as for statuses; values that are not numbers are never
        // selected.
        var corporations = new List<SelectListItem>();
        await _elevAdminModelFactory.PrepareElevCorporationAsync(corporations);
        model.AvailableCorporates = corporations
                    .Select(corp =>
                    {
                        var isSelected = int.TryParse(corp.Value, out var itemId) && itemId == corpId;
                        corp.Selected = isSelected;
                        return corp;
                    }).ToList();

        // An empty string results when there is no company id or the record is gone.
        model.CorporateName = await getElevCorporationAsync(corpId);

        return model;
    }

    /// <summary>
    /// Prepare paged elevator changed parts assayy details list model
    /// </summary>
    /// <param name="searchModel">Elevator changed parts assayy detail search model</param>
    /// <param name="elevChangedPartsAssay">Elevator changed parts assayy</param>
    /// <returns> Elevator changed parts assayy detail list model</returns>
    public virtual async Task<ElevChangedPartsAssayDetailListModel> PrepareElevChangedPartsAssayDetailListModelAsync(
        ElevChangedPartsAssayDetailSearchModel searchModel, elev_changed_parts_assay elevChangedPartsAssay)
    {
        // Both arguments are checked because the assay Id drives the query and the search model
        // drives paging.
        ArgumentNullException.ThrowIfNull(searchModel);

        // All detail lines are loaded and then paged in memory by ToPagedList using the search
        // model.
        ArgumentNullException.ThrowIfNull(elevChangedPartsAssay);

        //get elevator changed parts assay details
        var elevChangedPartsAssayDetails = (await _elevChangedPartsAssayDetailService.GetElevChangedPartsAssayDetailsByElevChangedPartsAssayIdAsync(elevChangedPartsAssay.Id))
            .ToPagedList(searchModel);

        //prepare list model
        var model = await new ElevChangedPartsAssayDetailListModel().PrepareToGridAsync(searchModel, elevChangedPartsAssayDetails, () =>
        {
            // One product lookup is awaited per line, in sequence.
            return elevChangedPartsAssayDetails.SelectAwait(async elevChangedPartsAssayDetail =>
            {
                //fill in model values from the entity
                var elevChangedPartsAssayDetailModel = elevChangedPartsAssayDetail.ToModel<ElevChangedPartsAssayDetailModel>();

                //fill in additional values (not existing in the entity)
                elevChangedPartsAssayDetailModel.ElevChangedPartsAssayDetailId = elevChangedPartsAssayDetail.Id;
                // A deleted product leaves ProductName null instead of failing the row.
                elevChangedPartsAssayDetailModel.ProductName = (await _productService.GetProductByIdAsync(elevChangedPartsAssayDetail.ProductId))?.Name;

                // The detail's own Id is copied into ElevChangedPartsAssayDetailId for grid
                // actions.
                return elevChangedPartsAssayDetailModel;
            });
        });

        // Holds the paged detail lines for this assay only.
        return model;
    }

    /// <summary>
    /// Prepare elevator changed parts assay detail search model
    /// </summary>
    /// <param name="searchModel">Elevator changed parts assay detail search model</param>
    /// <returns>Elevator changed parts assay detail search model</returns>
    public Task<ElevChangedPartsAssayDetailSearchModel> PrepareElevChangedPartsAssayDetailSearchModelAsync(
        ElevChangedPartsAssayDetailSearchModel searchModel)
    {
        // This overload uses the regular grid page size, not the popup size the protected helper
        // sets.
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare page parameters
        searchModel.SetGridPageSize();

        // A completed task is returned since nothing is awaited.
        return Task.FromResult(searchModel);
    }

    #endregion
}
