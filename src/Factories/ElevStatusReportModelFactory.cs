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

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev status report model factory implementation
    /// </summary>
    public partial class ElevStatusReportModelFactory : IElevStatusReportModelFactory
    {
        #region Utilities
        protected virtual ElevStatusReportChangedItemSearchModel PrepareElevStatusReportChangedItemSearchModel(ElevStatusReportChangedItemSearchModel searchModel,
            elev_status_report elevStatusReport)
        {
            return null;
        }
        #endregion

        #region Methods
        public Task<ElevStatusReportChangedItemSearchModel> PrepareElevStatusReportChangedItemSearchModelAsync(ElevStatusReportChangedItemSearchModel searchModel)
        {
            // The search model is returned unchanged, with no page size applied.
            return Task.FromResult(searchModel);
        }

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
        /// The category filter always passes exactly one id, including 0 when no category is
        /// chosen. A product type of 0 means any type.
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
                });
            });

            return model;
        }

        public virtual async Task<ElevStatusReportSearchModel> PrepareElevStatusReportSearchModelAsync(ElevStatusReportSearchModel searchModel)
        {
            var availableStatues = await ElevStatusReportSearchModel.ElevStatusReportStatus.Pending.GetLocalizedEnumSelectListAsync(_languageService, _workContext);
            searchModel.AvailableStatues.AddRange(availableStatues);
            // The "All" entry is put first with value 0, and the list search treats 0 as Pending.
            searchModel.AvailableStatues.Insert(0, new SelectListItem()
            {
                Text = (await _languageService.GetResourceAsync("Admin.OrderStatuses.All")),
                Value = "0"
            });

            // The grid page size must be set before the first list request uses Page and PageSize.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        public virtual async Task<ElevStatusReportListModel> PrepareElevStatusReportListModelAsync(ElevStatusReportSearchModel searchModel)
        {
            // Filter dates are entered in the current admin's time zone and are converted to UTC
            // before searching. An empty StartDate or EndDate leaves that side of the range open.
            DateTime? createdFromValue = !searchModel.StartDate.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.StartDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());

            DateTime? createdToValue = !searchModel.EndDate.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.EndDate.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1);

            // A StatusType of 0 is the "All" entry, but it is searched as Pending. For
            // isLockFilterId, 0 means no lock filter, 1 means unlocked only and any other value
            // means locked only. The grid page is 1-based while the service takes a 0-based index.
            var elevStatusReports = await _elevStatusReportService.SearchElevStatusReportsAsync(corporationId: searchModel.CorporationId,
                categoryId: searchModel.CategoryId,
                manufacturerId: searchModel.ManufacturerId,
                productId: searchModel.ProductId,
                createdFromUtc: createdFromValue,
                createdToUtc: createdToValue,
                state: searchModel.StatusType == 0 ? ElevStatusReportSearchModel.ElevStatusReportStatus.Pending : (ElevStatusReportSearchModel.ElevStatusReportStatus)searchModel.StatusType,
                from: searchModel.FromId,
                responsible: searchModel.AssignedToId,
                phaseId: searchModel.PhaseId,
                isLocked: searchModel.isLockFilterId == 0 ? null : searchModel.isLockFilterId == 1 ? false : true,
                productTypeId: (short)ProductType.SimpleProduct,
                filterUnassignedReports: searchModel.FilterUnassignedReports,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevStatusReportListModel().PrepareToGridAsync(searchModel, elevStatusReports, () =>
            {
                return elevStatusReports.SelectAwait(async elevStatusReport =>
                {
                    //fill in model values from the entity
                    var elevStatusReportModel = elevStatusReport.ToModel<ElevStatusReportModel>();

                    //convert dates to the user time
                    elevStatusReportModel.CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(elevStatusReport.CreatedOnUtc, DateTimeKind.Utc);
                    // UpdatedDate is treated as UTC in the same way as CreatedOnUtc.
                    elevStatusReportModel.UpdatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(elevStatusReport.UpdatedDate, DateTimeKind.Utc);

                    // A report counts as having a component assist key whenever request_number is
                    // set, whatever its value.
                    elevStatusReportModel.componentAssistkey = elevStatusReport.request_number == null ? false : true;

                    elevStatusReportModel.elevCorporationName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevStatusReport.corporation_id))!.name;

                    // The ids are cast to int for the lookup. A missing customer gives an empty
                    // name instead of failing the row.
                    Customer from = await _customerService.GetCustomerByIdAsync((int)elevStatusReport.from);

                    if (from != null)
                        elevStatusReportModel.fromName = from.FirstName + " " + from.LastName;
                    else
                        elevStatusReportModel.fromName = "";

                    //fill in additional values (not existing in the entity)
                    elevStatusReportModel.isCritical = elevStatusReport.isCritical ? "past SLA" : "within SLA";

                    // The assignee's full name is shown in the CreatedBy column.
                    Customer responsible = await _customerService.GetCustomerByIdAsync((int)elevStatusReport.assigned_to);
                    if (responsible != null) elevStatusReportModel.CreatedBy = responsible.FirstName + " " + responsible.LastName;
                    else elevStatusReportModel.CreatedBy = "";

                    // Vendors with Id 3 or 1 may update locked reports, while for everyone else a
                    // locked report is marked as not updatable. An unlocked report keeps whatever
                    // isAlllowUpdate value the mapping produced.
                    if ((_workContext.CurrentVendor?.Id == 3 || _workContext.CurrentVendor?.Id == 1) && elevStatusReport.isLocked == true) elevStatusReportModel.isAlllowUpdate = true;
                    else if (elevStatusReport.isLocked == true) elevStatusReportModel.isAlllowUpdate = false;

                    return elevStatusReportModel;
                });
            });

            return model;
        }

        public virtual async Task<ElevStatusReportModel> PrepareElevStatusReportModelAsync(ElevStatusReportModel model,
            elev_status_report elevStatusReport, bool excludeProperties = false)
        {
            // This stays null when there is no entity, so the localized models are built without
            // stored values.
            Func<ElevStatusReportLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevStatusReport != null)
            {
                //fill in model values from the entity
                if (!excludeProperties)
                {
                    // The mapping replaces the passed model entirely, so any values set on it by
                    // the caller are discarded.
                    model = elevStatusReport.ToModel<ElevStatusReportModel>();

                    // Editing is allowed for a locked report or for vendor Id 3 or 1. Otherwise
                    // only a Pending report can be edited, and vendor Id 6 can never edit one.
                    if (model.isLocked || (_workContext.CurrentVendor?.Id == 3 || _workContext.CurrentVendor?.Id == 1))
                        model.canEditReports = true;
                    else if (model.Status == (int)ElevStatusReportSearchModel.ElevStatusReportStatus.Pending && _workContext.CurrentVendor?.Id != 6)
                        model.canEditReports = true;

                    model.componentAssistkey = elevStatusReport.request_number == null ? false : true;
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The stored description is read for each language without falling back to the
                    // default language.
                    locale.Description = await _languageService.GetLocalizedAsync(elevStatusReport, entity => entity.description, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

                //prepare available status
                var availableStatues = await ElevStatusReportSearchModel.ElevStatusReportStatus.Pending.GetLocalizedEnumSelectListAsync(_languageService, _workContext);
                // The enum list is assigned rather than appended, so the placeholder at index 0 is
                // the only extra item.
                model.AvailableStatues = availableStatues;
                model.AvailableStatues.Insert(0, (new SelectListItem
                {
                    Text = await _languageService.GetResourceAsync("Admin.ElevStatusReport.ElevStatusReports.SelectStatues"),
                    Value = "0"
                }));

                // The corporation id is copied only when an entity exists, so a new report keeps
                // the CID it was given.
                if (elevStatusReport != null)
                    model.CID = (int)elevStatusReport.corporation_id;
            }

            return model;
        }

        public virtual async Task<ElevStatusReportChangedItemListModel> PrepareElevStatusReportChangedItemListModelAsync(ElevStatusReportChangedItemSearchModel searchModel,
            elev_status_report elevStatusReport)
        {
            //get changed items
            var elevStatusReportChangedItems = (await _elevStatusReportChangedItemService.getChangedItemsWithNewValueByElevIdAsync(elevStatusReport.id))
                .ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevStatusReportChangedItemListModel().PrepareToGridAsync(searchModel, elevStatusReportChangedItems, () =>
            {
                return elevStatusReportChangedItems.SelectAwait(async elevStatusReportChangedItem =>
                {
                    //fill in model values from the entity
                    var elevStatusReportChangedItemModel = elevStatusReportChangedItem.ToModel<ElevStatusReportChangedItemModel>();

                    // One product lookup is made per row. A missing product leaves ProductName
                    // null.
                    var product = await _productService.GetProductByIdAsync(elevStatusReportChangedItem.product_id);
                    elevStatusReportChangedItemModel.ProductName = product?.Name;

                    return elevStatusReportChangedItemModel;
                });
            });

            return model;
        }
        #endregion
    }
}
