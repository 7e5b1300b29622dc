/*
 * Builds the admin view models for elevator status reports: the search and list models behind the
 * report grid, the edit model with per-language problem text and dropdown lists, a product picker
 * for adding products to a report, and the grid of changed items under one report. A caller first
 * prepares a search model, which sets the page size and filter options. That same model is then
 * passed to the matching list method, which reads its filters and paging. The list methods fetch
 * entities through the injected services and map each one to a model inside a callback given to
 * PrepareToGrid or PrepareToGridAsync. Some rows are enriched by looking up a related corporation,
 * customer or product by id. The class holds no state beyond the services set in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Directory;
using Nop.Core.Domain.Stores;
using Nop.Core.Domain.Tax;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Directory;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Services.Tax;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev status report model factory implementation
    /// </summary>
    public partial class ElevStatusReportModelFactory : IElevStatusReportModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevStatusReportChangedItemService _elevStatusReportChangedItemService;
        private readonly IElevStatusReportService _elevStatusReportService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IProductService _productService;

        #endregion

        #region Ctor

        public ElevStatusReportModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                            ICustomerService customerService,
                                            IDateTimeHelper dateTimeHelper,
                                            IElevAdminModelFactory elevAdminModelFactory,
                                            IElevCorporationService elevCorporationService,
                                            IElevStatusReportChangedItemService elevStatusReportChangedItemService,
                                            IElevStatusReportService elevStatusReportService,
                                            ILocalizationService localizationService,
                                            ILocalizedModelFactory localizedModelFactory,
                                            IProductService productService)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevCorporationService = elevCorporationService;
            _elevStatusReportChangedItemService = elevStatusReportChangedItemService;
            _elevStatusReportService = elevStatusReportService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _productService = productService;
        }

        #endregion

        #region Utilities
        protected virtual ElevStatusReportChangedItemSearchModel PrepareElevStatusReportChangedItemSearchModel(ElevStatusReportChangedItemSearchModel searchModel,
            elev_status_report elevStatusReport)
        {
            return null;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Hands back the search model exactly as given, wrapped in an already completed task; no
        /// page size or other value is set on it here.
        /// </summary>
        public Task<ElevStatusReportChangedItemSearchModel> PrepareElevStatusReportChangedItemSearchModelAsync(ElevStatusReportChangedItemSearchModel searchModel)
        {
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Fills the category, manufacturer, store, vendor and product-type dropdowns of the
        /// product picker through the base admin factory, then sets the grid page size. The
        /// returned model is what PrepareAddProductToElevStatusReportListModelAsync later reads its
        /// filters from.
        /// </summary>
        public virtual async Task<AddProductToElevStatusReportSearchModel> PrepareAddProductToElevStatusReportSearchModelAsync(AddProductToElevStatusReportSearchModel searchModel)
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
        /// Searches products, hidden ones included, with the picker's filters, always passing the
        /// category id as a one-item list. A product type id of 0 means no type filter, since it
        /// becomes null, while any positive id is cast to ProductType. Only Id, Name and Price are
        /// copied into each grid row.
        /// </summary>
        public virtual async Task<AddProductToElevStatusReportListModel> PrepareAddProductToElevStatusReportListModelAsync(AddProductToElevStatusReportSearchModel searchModel)
        {
            //get products
            var products = await _productService.SearchProductsAsync(showHidden: true,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerId: searchModel.SearchManufacturerId,
                storeId: searchModel.SearchStoreId,
                vendorId: searchModel.SearchVendorId,
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName);

            //prepare list model
            var model = new AddProductToElevStatusReportListModel().PrepareToGrid(searchModel, products, () =>
            {
                //fill in model values from the entity
                return products.Select(product => new ProductModel
                {
                    Id = product.Id,
                    Name = product.Name,
                    Price = product.Price,
                });
            });

            return model;
        }

        /// <summary>
        /// Sets only the grid page size; the method is marked async but awaits nothing, so it
        /// completes synchronously.
        /// </summary>
        public virtual async Task<ElevStatusReportSearchModel> PrepareElevStatusReportSearchModelAsync(ElevStatusReportSearchModel searchModel)
        {
            searchModel.SetGridPageSize();

            return searchModel;
        }

        public virtual async Task<ElevStatusReportListModel> PrepareElevStatusReportListModelAsync(ElevStatusReportSearchModel searchModel)
        {
            // Filter dates are entered in the current admin's time zone and are converted to UTC
            // before searching. An empty CreatedOnFrom or CreatedOnTo leaves that side of the range open.
            DateTime? createdFromValue = !searchModel.CreatedOnFrom.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            // One day is added after conversion so the upper bound moves to the start of the
            // following day. For example, an end date of the 10th at local midnight becomes its
            // UTC equivalent plus 24 hours, so reports created later on the 10th still fall inside
            // the range.
            DateTime? createdToValue = !searchModel.CreatedOnTo.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // The grid page is 1-based while the service takes a 0-based index.
            var elevStatusReports = await _elevStatusReportService.GetAllElevStatusReportsAsync(startRangeUtc: createdFromValue,
                endRangeUtc: createdToValue,
                searchText: searchModel.SearchTitle,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevStatusReportListModel().PrepareToGridAsync(searchModel, elevStatusReports, () =>
            {
                // Each report row awaits its own corporation lookup and customer lookup in turn,
                // so one page of N reports issues 2N service calls.
                return elevStatusReports.SelectAwait(async elevStatusReport =>
                {
                    //fill in model values from the entity
                    var elevStatusReportModel = elevStatusReport.ToModel<ElevStatusReportModel>();

                    //convert dates to the user time
                    if (elevStatusReport.CreatedOnUtc.HasValue)
                        elevStatusReportModel.CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(elevStatusReport.CreatedOnUtc.Value, DateTimeKind.Utc);

                    // A null CorporateId is looked up as id 0. The null-conditional operator
                    // leaves CorporateName null whenever the lookup returns null, rather than
                    // throwing.
                    elevStatusReportModel.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevStatusReport.CorporateId ?? 0))?.Name;

                    // A report with no customer record keeps the customer name stored on it
                    // instead of failing the row.
                    Customer from = await _customerService.GetCustomerByIdAsync(elevStatusReport.CustomerId ?? 0);

                    // The name is built by plain concatenation, so a missing part turns into an
                    // empty string. For example, FirstName "Sara" with a null LastName gives "Sara
                    // " with a trailing space.
                    if (from != null)
                        elevStatusReportModel.CustomerName = from.FirstName + " " + from.LastName;

                    return elevStatusReportModel;
                });
            });

            return model;
        }

        /// <summary>
        /// With excludeProperties true, the incoming model keeps its values and no locales are
        /// built. With a null entity, the incoming model is not replaced either, so in both cases
        /// the caller must pass a non-null model. The dropdown lists are filled in every case.
        /// </summary>
        public virtual async Task<ElevStatusReportModel> PrepareElevStatusReportModelAsync(ElevStatusReportModel model,
            elev_status_report elevStatusReport, bool excludeProperties = false)
        {
            // Stays null for a new report, so PrepareLocalizedModelsAsync builds the locale
            // entries without any per-language values.
            Func<ElevStatusReportLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevStatusReport != null)
            {
                //fill in model values from the entity
                if (!excludeProperties)
                {
                    // Replaces the passed-in model entirely with a fresh mapping of the entity,
                    // discarding whatever the caller's model held.
                    model = elevStatusReport.ToModel<ElevStatusReportModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The stored problem text is read for each language without falling back to the
                    // default language.
                    locale.Problem = await _localizationService.GetLocalizedAsync(elevStatusReport, entity => entity.Problem, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
            {
                // Runs only when properties are not excluded. It produces one localized entry per
                // language through the configuration defined above, or through a null
                // configuration when there is no entity.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

                // The corporation id is copied only when an entity exists, so a new report keeps
                // the corporation it was given.
                if (elevStatusReport != null)
                    model.CorporateId = elevStatusReport.CorporateId ?? 0;
            }

            //prepare the dropdowns of the report's related records
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates);
            // Each Prepare call fills a list on the model that is used as a dropdown source, and
            // none of them depends on the entity, so they run for new and existing reports alike.
            await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts);
            await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnician);
            // Technicians and maintenance managers are filled by the same PrepareEmployeesAsync
            // call, so both dropdowns receive the same set of employees.
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers);
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators);

            return model;
        }

        /// <summary>
        /// Reads elevStatusReport.Id without a null check, so the report must exist. Every changed
        /// item of the report is loaded and then paged in memory by ToPagedList, using the search
        /// model's page and page size.
        /// </summary>
        public virtual async Task<ElevStatusReportChangedItemListModel> PrepareElevStatusReportChangedItemListModelAsync(ElevStatusReportChangedItemSearchModel searchModel,
            elev_status_report elevStatusReport)
        {
            //get changed items
            var elevStatusReportChangedItems = (await _elevStatusReportChangedItemService.GetElevStatusReportChangedItemsByElevStatusReportIdAsync(elevStatusReport.Id))
                .ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevStatusReportChangedItemListModel().PrepareToGridAsync(searchModel, elevStatusReportChangedItems, () =>
            {
                // Each changed item on the current page triggers one product lookup, made in
                // sequence.
                return elevStatusReportChangedItems.SelectAwait(async elevStatusReportChangedItem =>
                {
                    //fill in model values from the entity
                    var elevStatusReportChangedItemModel = elevStatusReportChangedItem.ToModel<ElevStatusReportChangedItemModel>();

                    var product = await _productService.GetProductByIdAsync(elevStatusReportChangedItem.ProductId);
                    // When no product is found for the stored ProductId, the row is still
                    // returned, with ProductName left null.
                    elevStatusReportChangedItemModel.ProductName = product?.Name;

                    return elevStatusReportChangedItemModel;
                });
            });

            return model;
        }
        #endregion
    }
}
