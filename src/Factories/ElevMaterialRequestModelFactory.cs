using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Core.Domain.Orders;
using Nop.Core.Domain.Vendors;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Orders;
using Nop.Services.Seo;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevMaterialRequest model factory implementation
/// </summary>
public partial class ElevMaterialRequestModelFactory : IElevMaterialRequestModelFactory
{
    #region Methods

    /// <summary>
    /// Prepare elevMaterialRequest detail search model
    /// </summary>
    /// <param name="searchModel">ElevMaterialRequest detail search model</param>
    /// <param name="elevMaterialRequest">elev_material_request</param>
    /// <returns>ElevMaterialRequest detail search model</returns>
    protected virtual ElevMaterialRequestDetailSearchModel PrepareElevMaterialRequestDetailSearchModel(ElevMaterialRequestDetailSearchModel searchModel,
        elev_material_request elevMaterialRequest)
    {
        //prepare page parameters
        searchModel.SetGridPageSize();

        //return search model
        return searchModel;
    }

    /// <summary>
    /// Check Product in store
    /// </summary>
    /// <param name="productId">productId</param>
    /// <returns></returns>
    protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
    {
        // Zero never names a product, so no lookup is made and the line counts as not in the
        // store.
        if (productId == 0)
            return false;

        // The product is passed on to the store mapping check without a null test, so an id with
        // no product reaches GetStoresIdsWithAccess as null.
        var product = await _productService.GetProductByIdAsync(productId);
        // A product mapped to no store at all is treated as visible in every store, so it passes
        // the check without comparing store ids.
        if (_storeMappingService.GetStoresIdsWithAccess(product).Count == 0)
            // продукт не привязан не к одному из магазинов
            return true;
        else
        {
            // продукт привязан к хотя бы одному магазину, проверяем, если наш магазин в списке магазинов, к которым привязан товар
            int productIdinStore = await _productService.GetProductIdByIdAndStoredAsync(productId, await _storeContext.GetActiveStoreScopeConfigurationAsync());
            // A nonzero id means the product is mapped to the active store scope; zero means it is
            // mapped only to other stores.
            if (productIdinStore != 0)
                    return true;
        }

        // Reached only when the product has store mappings and none of them match the active store
        // scope.
        return false;
    }

    /// <summary>
    /// Prepare add product search model
    /// </summary>
    /// <param name="searchModel">Add product search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
    {
        // Every step below writes into collections on the search model, so a null model has to
        // fail here.
        ArgumentNullException.ThrowIfNull(searchModel);

        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

        // The true flag asks for an extra "all" entry in the product type list, so an unfiltered
        // search can be picked.
        await _baseAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes, true);

        //prepare page parameters
        searchModel.SetPopupGridPageSize();

        return searchModel;
    }

    /// <summary>
    /// Prepare add product list model
    /// </summary>
    /// <param name="searchModel">Add product search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
    {
        ArgumentNullException.ThrowIfNull(searchModel);

        // The category and manufacturer ids are always passed as one-item lists, even when the
        // value is zero.
        var categoryIds = new List<int> { searchModel.SearchCategoryId };

        // showHidden is true so staff can also pick unpublished products; the grid's one-based
        // Page becomes a zero-based index, so Page 1 is index 0.
        var products = await _productService.SearchProductsAsync(
            showHidden: true,
            categoryIds: categoryIds,
            manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
            storeId: searchModel.SearchStoreId,
            vendorId: searchModel.SearchVendorId,
            productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
            keywords: searchModel.SearchShowProductKeyword ? searchModel.SearchProductKeyword : null,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare list model
        var model = new AddProductListModel().PrepareToGrid(searchModel, products, () =>
        {
            // Only the fields the picker grid shows are copied, so each row stays small.
            return products.Select(product =>
            {
                //fill in model values from the entity
                return new ProductModel
                {
                    Id = product.Id,
                    Name = product.Name,
                    Sku = product.Sku,
                    Price = product.Price,
                    StockQuantity = product.StockQuantity,
                    Published = product.Published
                };
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevMaterialRequest search model
    /// </summary>
    /// <param name="searchModel">ElevMaterialRequest search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevMaterialRequestSearchModel> PrepareElevMaterialRequestSearchModelAsync(ElevMaterialRequestSearchModel searchModel)
    {
        // The dropdown lists are filled in place, so a null model cannot be prepared.
        ArgumentNullException.ThrowIfNull(searchModel);

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(searchModel.AvailableStores);

        //prepare available elevGenElevator
        await _baseAdminModelFactory.PrepareElevGenElevatorsAsync(searchModel.AvailableElevGenElevators);

        //prepare available elevBasMaterialTypeRequest
        await _baseAdminModelFactory.PrepareElevBasMaterialTypeRequestsAsync(searchModel.AvailableElevBasMaterialTypeRequests);

        //prepare available vendors
        await _baseAdminModelFactory.PrepareVendorsAsync(searchModel.AvailableVendors);

        //prepare available ord statuses
        await _baseAdminModelFactory.PrepareMaterialRequestStatusAsync(searchModel.MaterialRequestStatusId);


        //prepare page parameters
        searchModel.SetGridPageSize();

        // The status list is built from MaterialRequestStatusId, and SetGridPageSize sets the
        // default page size before the grid's first request.
        return searchModel;
    }

    /// <summary>
    /// Prepare paged elevMaterialRequest list model
    /// </summary>
    /// <param name="searchModel">ElevMaterialRequest search model</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevMaterialRequestListModel> PrepareElevMaterialRequestListModelAsync(ElevMaterialRequestSearchModel searchModel)
    {
        // Start and end dates are turned from the admin's time zone into UTC before any filtering.
        ArgumentNullException.ThrowIfNull(searchModel);

        //get parameters to filter elevMaterialRequestes
        var startDateValue =  searchModel.StartDate.HasValue
            ? (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.StartDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync())
            : null;

        // One day is added to the end date, so a request made at any time on the chosen end day is
        // inside the range; an end of 5 March becomes midnight at the start of 6 March.
        var endDateValue = searchModel.EndDate.HasValue
            ? (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.EndDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1)
            : null;

        //get elevMaterialRequestes
        var elevMaterialRequests = await _elevMaterialRequestService.SearchElevMaterialRequestsAsync(
            storeId: searchModel.StoreId,
            materialRequestStatusId: searchModel.MaterialRequestStatusId,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize,
            getOnlyTotalCount: false);

        //prepare list model
        var model = await new ElevMaterialRequestListModel().PrepareToGridAsync(searchModel, elevMaterialRequests, () =>
        {
            // Each row makes its own lookups for elevator, stage, stage detail, stage type,
            // contract and customer, so one page of N requests makes several times N service
            // calls.
            return elevMaterialRequests.SelectAwait(async elevMaterialRequest =>
            {
                //fill in model values from the entity
                var elevMaterialRequestModel = new ElevMaterialRequestModel
                {
                    Id = elevMaterialRequest.Id,
                    GenElevatorId = elevMaterialRequest.GenElevatorId,
                    ExecutionStageId = (await _elevMaterialRequestService.GetStageByIdAsync(elevMaterialRequest.StageId))?.ExecutionStageId ?? 0,
                    StageDetailId = elevMaterialRequest.StageId,
                    StageTypeId = (await _elevMaterialRequestService.GetStageDetailByIdAsync(elevMaterialRequest.StageId))?.StageTypeId ?? 1,
                    ContractId = elevMaterialRequest.ContractId,
                    MaterialTypeId = elevMaterialRequest.MaterialTypeId,
                    RequestDate = elevMaterialRequest.RequestDate,
                    ClientId = elevMaterialRequest.ClientId,
                    StoreId = elevMaterialRequest.StoreId,
                    PaymentStatusId = elevMaterialRequest.PaymentStatusId,
                    MaterialRequestStatusId = elevMaterialRequest.MaterialRequestStatusId,
                    Active = elevMaterialRequest.Active,
                    CompanyOrganisationName = !string.IsNullOrWhiteSpace(elevMaterialRequest.CompanyOrganisationName) ? elevMaterialRequest.CompanyOrganisationName : null,
                    IsDebt = elevMaterialRequest.IsDebt
                };

                // The elevator is shown by its id with a "№ " prefix, for example "№ 42"; when no
                // elevator is found the name is empty.
                var elevGenElevator = await _elevMaterialRequestService.GetGenElevatorByIdAsync(elevMaterialRequest.GenElevatorId);
                elevMaterialRequestModel.GenElevatorName = elevGenElevator?.Id != null ? $"№ {elevGenElevator.Id}" ?? "" : "";

                var elevExecutionStage = await _elevMaterialRequestService.GetStageByIdAsync(elevMaterialRequest.StageId);
                elevMaterialRequestModel.ExecutionStageName = elevExecutionStage?.Name ?? "";

                // The stage detail is looked up with the request's StageId, the same key used for
                // the stage itself.
                var elevStageDetail= await _elevMaterialRequestService.GetStageDetailByIdAsync(elevMaterialRequest.StageId);
                // When there is no stage detail, id 0 is passed for the stage type, so the stage
                // type name stays empty.
                var elevStageType = await _elevMaterialRequestService.GetStageTypeByIdAsync(elevStageDetail?.StageTypeId ?? 0);
                elevMaterialRequestModel.StageTypeName = elevStageType?.Name ?? "";

                var elevSupContract = await _elevMaterialRequestService.GetContractByIdAsync(elevMaterialRequest.ContractId);
                elevMaterialRequestModel.ContractNumber = elevSupContract?.ContractNum ?? "";

                // The client is shown by login name, with an empty string when no customer matches
                // ClientId.
                elevMaterialRequestModel.ClientName = (await _elevMaterialRequestService.GetCustomerByIdAsync(elevMaterialRequest.ClientId))?.Username ?? "";

                // Lookups that find nothing leave an empty string, not null, so the grid cells
                // never show null.
                return elevMaterialRequestModel;
            });
        });

        return model;
    }

    /// <summary>
    /// Prepare elevMaterialRequest model
    /// </summary>
    /// <param name="model">ElevMaterialRequest model</param>
    /// <param name="elevMaterialRequest">elev_material_request</param>
    /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
    /// <returns>A task that represents the asynchronous operation</returns>
    public virtual async Task<ElevMaterialRequestModel> PrepareElevMaterialRequestModelAsync(ElevMaterialRequestModel model,
        elev_material_request elevMaterialRequest, bool excludeProperties = false)
    {
        // Nothing ever assigns this delegate, so the localized block further down never runs for
        // material requests.
        Func<ElevMaterialRequestLocalizedModel, int, Task> localizedModelConfiguration = null;

        if (elevMaterialRequest != null)
        {
            //fill in model values from the entity
            model ??= new ElevMaterialRequestModel
            {
                Id = elevMaterialRequest.Id,
                GenElevatorId = elevMaterialRequest.GenElevatorId,
                StageDetailId = elevMaterialRequest.StageId,
                ContractId = elevMaterialRequest.ContractId,
                MaterialTypeId = elevMaterialRequest.MaterialTypeId,
                RequestDate = elevMaterialRequest.RequestDate,
                ClientId = elevMaterialRequest.ClientId,
                StoreId = elevMaterialRequest.StoreId,
                PaymentStatusId = elevMaterialRequest.PaymentStatusId,
                MaterialRequestStatusId = elevMaterialRequest.MaterialRequestStatusId,
                Active = elevMaterialRequest.Active,
                CompanyOrganisationName = !string.IsNullOrWhiteSpace(elevMaterialRequest.CompanyOrganisationName) ? elevMaterialRequest.CompanyOrganisationName : null,
                IsDebt = elevMaterialRequest.IsDebt
            };

            //prepare nested search model
            PrepareElevMaterialRequestDetailSearchModel(model.ElevMaterialRequestDetailSearchModel, elevMaterialRequest);
        }

        //set default values for the new model
        if (elevMaterialRequest == null)
        {
            // A new request gets its date from the service's local clock and payment status 10 by
            // default. A null entity with a null model fails here, since only the entity branch
            // creates a model.
            model.RequestDate = await _elevMaterialRequestService.GetLocalTimeByDevAsync();
            model.PaymentStatusId = 10;
        }

        //prepare available stores
        await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores);

        //prepare available elevGenElevator
        await _baseAdminModelFactory.PrepareElevGenElevatorsAsync(model.AvailableElevGenElevators);

        //prepare available elevBasMaterialTypeRequest
        await _baseAdminModelFactory.PrepareElevBasMaterialTypeRequestsAsync(model.AvailableElevBasMaterialTypeRequests);

        //materialRequestStatusId
        if (elevMaterialRequest != null)
            model.MaterialRequestStatusId = elevMaterialRequest.MaterialRequestStatusId;

        // Locales are filled only when the page is first built, not when a posted model is shown
        // again.
        if (!excludeProperties)
        {
            if (localizedModelConfiguration != null)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }
        }

        // The status is set again from the entity above, so a posted model cannot override the
        // stored status in the view.
        return model;
    }

    /// <summary>
    /// Prepare paged elevMaterialRequest detail list model
    /// </summary>
    /// <param name="searchModel">ElevMaterialRequest detail search model</param>
    /// <param name="elevMaterialRequest">elev_material_request</param>
    /// <returns>ElevMaterialRequest detail list model</returns>
    public virtual async Task<ElevMaterialRequestDetailListModel> PrepareElevMaterialRequestDetailListModelAsync(ElevMaterialRequestDetailSearchModel searchModel, elev_material_request elevMaterialRequest)
    {
        // Both arguments are required: the item lines are looked up by the parent request's id.
        ArgumentNullException.ThrowIfNull(searchModel);

        // All lines of the request are loaded, sorted newest id first and then paged in memory, so
        // each page request reads the whole set.
        ArgumentNullException.ThrowIfNull(elevMaterialRequest);

        //get elevMaterialRequest order products
        var elevMaterialRequestDetails = (await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(elevMaterialRequest.Id)).OrderByDescending(s=>s.Id).ToPagedList(searchModel.Page-1,searchModel.PageSize);

        //prepare list model
        var model = await new ElevMaterialRequestDetailListModel().PrepareToGridAsync(searchModel, elevMaterialRequestDetails, () =>
        {
            // Each line makes its own product lookup and store check, so a page of N lines makes
            // about 2N extra calls.
            return elevMaterialRequestDetails.SelectAwait(async elevMaterialRequestDetail =>
            {
                //fill in model values from the entity
                var elevMaterialRequestDetailModel = new ElevMaterialRequestDetailModel
                {
                    Id = elevMaterialRequestDetail.Id,
                    MaterialRequestId = elevMaterialRequestDetail.MaterialRequestId,
                    ProductId = elevMaterialRequestDetail.ProductId,
                    RequestedInProduct = elevMaterialRequestDetail.RequestedInProduct,
                    RequestedByCustomer = elevMaterialRequestDetail.RequestedByCustomer,
                    ApprovedQuantity = elevMaterialRequestDetail.ApprovedQuantity,
                    QuantityInStock = elevMaterialRequestDetail.QuantityInStock,
                    WaitingInProduct = elevMaterialRequestDetail.WaitingInProduct,
                    RequestDate = elevMaterialRequestDetail.RequestDate,
                    DateOfIssue = elevMaterialRequestDetail.DateOfIssue,
                    MaterialRequestStatusId = elevMaterialRequestDetail.MaterialRequestStatusId,
                    PaymentStatusId = elevMaterialRequestDetail.PaymentStatusId
                };
                // The product name falls back to empty when the product has been deleted.
                var product = await _elevMaterialRequestService.GetProductByIdAsync(elevMaterialRequestDetail.ProductId);
                elevMaterialRequestDetailModel.ProductName = product?.Name ?? "";

                // The store check result is not used; ExsistProductInStore is always set to true.
                var exsistsProduct = await CheckProductInStoreAsync(elevMaterialRequestDetailModel.ProductId);
                    elevMaterialRequestDetailModel.ExsistProductInStore = true;

                // Dates and statuses are copied from the line itself, not from the parent request.
                return elevMaterialRequestDetailModel;
            });
        });

        return model;
    }

    #endregion
}
