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
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Web.Areas.Admin.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories;

/// <summary>
/// Represents the elevMaterialRequest model factory implementation
/// </summary>
public partial class ElevMaterialRequestModelFactory : IElevMaterialRequestModelFactory
{
    #region Fields

    private readonly IBaseAdminModelFactory _baseAdminModelFactory;
    private readonly ICustomerService _customerService;
    private readonly IDateTimeHelper _dateTimeHelper;
    private readonly IElevAdminModelFactory _elevAdminModelFactory;
    private readonly IElevContractService _elevContractService;
    private readonly IElevGenElevatorService _elevGenElevatorService;
    private readonly IElevMaterialRequestDetailService _elevMaterialRequestDetailService;
    private readonly IElevMaterialRequestService _elevMaterialRequestService;
    private readonly IElevStageDetailService _elevStageDetailService;
    private readonly IElevStageTypeService _elevStageTypeService;
    private readonly ILocalizedModelFactory _localizedModelFactory;
    private readonly IProductService _productService;
    private readonly IStoreContext _storeContext;

    #endregion

    #region Ctor

    public ElevMaterialRequestModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                           ICustomerService customerService,
                                           IDateTimeHelper dateTimeHelper,
                                           IElevAdminModelFactory elevAdminModelFactory,
                                           IElevContractService elevContractService,
                                           IElevGenElevatorService elevGenElevatorService,
                                           IElevMaterialRequestDetailService elevMaterialRequestDetailService,
                                           IElevMaterialRequestService elevMaterialRequestService,
                                           IElevStageDetailService elevStageDetailService,
                                           IElevStageTypeService elevStageTypeService,
                                           ILocalizedModelFactory localizedModelFactory,
                                           IProductService productService,
                                           IStoreContext storeContext)
    {
        _baseAdminModelFactory = baseAdminModelFactory;
        _customerService = customerService;
        _dateTimeHelper = dateTimeHelper;
        _elevAdminModelFactory = elevAdminModelFactory;
        _elevContractService = elevContractService;
        _elevGenElevatorService = elevGenElevatorService;
        _elevMaterialRequestDetailService = elevMaterialRequestDetailService;
        _elevMaterialRequestService = elevMaterialRequestService;
        _elevStageDetailService = elevStageDetailService;
        _elevStageTypeService = elevStageTypeService;
        _localizedModelFactory = localizedModelFactory;
        _productService = productService;
        _storeContext = storeContext;
    }

    #endregion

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
        searchModel.ElevMaterialRequestId = elevMaterialRequest.Id;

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

        // The product must be in the active store scope.
        {
            int productIdinStore = await _productService.GetProductIdByIdAndStoredAsync(productId, await _storeContext.GetActiveStoreScopeConfigurationAsync());
            // A nonzero id means the product is mapped to the active store scope; zero means it is
            // mapped only to other stores.
            if (productIdinStore != 0)
                    return true;
        }

        // Reached when the product is not in the active store scope.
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
            keywords: searchModel.SearchProductName,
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

        //prepare available elevGenElevator
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(searchModel.AvailableElevGenElevators);

        //prepare available contracts
        await _elevAdminModelFactory.PrepareElevContractAsync(searchModel.AvailableContracts);

        //prepare available stage details
        await _elevAdminModelFactory.PrepareElevStageDetailAsync(searchModel.AvailableStageDetails);


        //prepare page parameters
        searchModel.SetGridPageSize();

        // SetGridPageSize sets the default page size before the grid's first request.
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
        var startDateValue =  searchModel.CreatedOnFrom.HasValue
            ? (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync())
            : null;

        // One day is added to the end date, so a request made at any time on the chosen end day is
        // inside the range; an end of 5 March becomes midnight at the start of 6 March.
        var endDateValue = searchModel.CreatedOnTo.HasValue
            ? (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1)
            : null;

        //get elevMaterialRequestes
        var elevMaterialRequests = await _elevMaterialRequestService.GetAllElevMaterialRequestsAsync(
            stageId: searchModel.SearchStageDetailId,
            contractId: searchModel.SearchContractId,
            elevatorId: searchModel.SearchElevGenElevatorId,
            startRangeUtc: startDateValue,
            endRangeUtc: endDateValue,
            searchText: searchModel.SearchTitle,
            pageIndex: searchModel.Page - 1,
            pageSize: searchModel.PageSize);

        //prepare list model
        var model = await new ElevMaterialRequestListModel().PrepareToGridAsync(searchModel, elevMaterialRequests, () =>
        {
            // Each row makes its own lookups for elevator, stage, stage detail, stage type,
            // contract and customer, so one page of N requests makes several times N service
            // calls.
            return elevMaterialRequests.SelectAwait(async elevMaterialRequest =>
            {
                //fill in model values from the entity
                var elevMaterialRequestModel = elevMaterialRequest.ToModel<ElevMaterialRequestModel>();

                // The elevator is shown by its id with a "№ " prefix, for example "№ 42"; when no
                // elevator is found the name is empty.
                var elevGenElevator = await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevMaterialRequest.ElevGenElevatorId ?? 0);
                elevMaterialRequestModel.ElevGenElevatorName = elevGenElevator?.Id != null ? $"№ {elevGenElevator.Id}" ?? "" : "";

                // The stage detail is looked up with the request's StageId.
                var elevStageDetail= await _elevStageDetailService.GetElevStageDetailByIdAsync(elevMaterialRequest.StageId);
                // When there is no stage detail, id 0 is passed for the stage type, so the stage
                // name stays empty.
                var elevStageType = await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail?.ElevStageTypeId ?? 0);
                elevMaterialRequestModel.StageName = elevStageType?.Name ?? "";

                var elevSupContract = await _elevContractService.GetElevContractByIdAsync(elevMaterialRequest.ContractId);
                elevMaterialRequestModel.ContractName = elevSupContract?.ContractNum ?? "";

                // The requester is shown by login name, with an empty string when no customer matches
                // RequesterId.
                elevMaterialRequestModel.RequesterName = (await _customerService.GetCustomerByIdAsync(elevMaterialRequest.RequesterId))?.Username ?? "";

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
            model ??= elevMaterialRequest.ToModel<ElevMaterialRequestModel>();

            //prepare nested search model
            PrepareElevMaterialRequestDetailSearchModel(model.ElevMaterialRequestDetailSearchModel, elevMaterialRequest);
        }

        //set default values for the new model
        if (elevMaterialRequest == null)
        {
            // A new request gets today's date unless one was posted. A null entity with a null
            // model fails here, since only the entity branch creates a model.
            model.RequestDateUtc ??= DateTime.UtcNow;
        }

        //prepare available requesters
        await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableRequesters, false);

        //prepare available elevGenElevator
        await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators, false);

        //prepare available contracts
        await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts, false);

        //prepare available stage details
        await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetails, false);

        // Locales are filled only when the page is first built, not when a posted model is shown
        // again.
        if (!excludeProperties)
        {
            if (localizedModelConfiguration != null)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }
        }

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
        var elevMaterialRequestDetails = (await _elevMaterialRequestDetailService.GetElevMaterialRequestDetailsByElevMaterialRequestIdAsync(elevMaterialRequest.Id)).OrderByDescending(s=>s.Id).ToList().ToPagedList(searchModel);

        //prepare list model
        var model = await new ElevMaterialRequestDetailListModel().PrepareToGridAsync(searchModel, elevMaterialRequestDetails, () =>
        {
            // Each line makes its own product lookup and store check, so a page of N lines makes
            // about 2N extra calls.
            return elevMaterialRequestDetails.SelectAwait(async elevMaterialRequestDetail =>
            {
                //fill in model values from the entity
                var elevMaterialRequestDetailModel = elevMaterialRequestDetail.ToModel<ElevMaterialRequestDetailModel>();
                // The product name falls back to empty when the product has been deleted.
                var product = await _productService.GetProductByIdAsync(elevMaterialRequestDetail.ProductId ?? 0);
                elevMaterialRequestDetailModel.ProductName = product?.Name ?? "";

                // The line shows whether its product is in the store.
                var exsistsProduct = await CheckProductInStoreAsync(elevMaterialRequestDetailModel.ProductId);
                    elevMaterialRequestDetailModel.FromStore = exsistsProduct;

                return elevMaterialRequestDetailModel;
            });
        });

        return model;
    }

    #endregion
}
