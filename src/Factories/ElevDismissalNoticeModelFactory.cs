using LinqToDB;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Orders;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevDismissalNoticeModelFactory : IElevDismissalNoticeModelFactory
    {
        #region Fields

        /// <summary>
        /// The customer service is used only to look up the creator's first name for list rows and
        /// the edit model.
        /// </summary>
        protected readonly ICustomerService _customerService;
        protected readonly IDateTimeHelper _dateTimeHelper;

        protected readonly IElevDismissalNoticeService _elevDismissalNoticeService;
        protected readonly IElevDismissalNoticeetailService _elevDismissalNoticeDetailService;
        protected readonly IElevDismissalNoticeProductService _elevDismissalNoticeProductService;
        protected readonly IElevAdminModelFactory _elevAdminModelFactory;
        protected readonly ILocalizationService _localizationService;
        protected readonly IProductService _productService;
        #endregion

        #region Methods

   
        /// <summary>
        /// Prepare product search model to add to the elevDismissalNotice
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elevDismissalNotice</param>
        /// <returns>Product search model to add to the elevDismissalNotice</returns>
        protected virtual ElevDismissalNoticeDetailSearchModel PrepareElevDismissalNoticeDetailSearchModel(ElevDismissalNoticeDetailSearchModel searchModel, elev_dismissal_notice elevDismissalNotice)
        {

            // Only the notice id is copied; the grid later filters detail lines by this id, so the
            // notice must already have one.
            searchModel.ElevDismissalNoticeId = elevDismissalNotice.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare product search model to add to the elevDismissalNotice
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elevDismissalNotice</param>
        /// <returns>Product search model to add to the elevDismissalNotice</returns>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            //prepare available categories
            await _elevAdminModelFactory.PrepareCategoriesAsync(searchModel.AvailableCategories);

            //prepare available manufacturers
            await _elevAdminModelFactory.PrepareManufacturersAsync(searchModel.AvailableManufacturers);

            //prepare available product types
            await _elevAdminModelFactory.PrepareProductTypesAsync(searchModel.AvailableProductTypes);

            //prepare "published" filter (0 - all; 1 - published only; 2 - unpublished only)
            searchModel.SearchPublishedId = 1;

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The published filter is fixed to 1, so the picker opens showing published products
            // only, whatever value the caller passed in.
            return searchModel;
        }

        /// <summary>
        /// Prepare paged product list model to add to the elevDismissalNotice
        /// </summary>
        /// <param name="searchModel">Product search model to add to the elevDismissalNotice</param>
        /// <returns>Product search model to add to the elevDismissalNotice</returns>
        public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
        {
            //get all products
            var products = await _productService.SearchProductsAsync(
                showHidden: true,
                categoryIds: new List<int> { searchModel.SearchCategoryId },
                manufacturerIds: new List<int> { searchModel.SearchManufacturerId },
                productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                keywords: searchModel.SearchProductName,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductListModel().PrepareToGrid(searchModel, products, () =>
            {
                //fill in model values from the entity
                return products.Select(product => new ElevDismissalNoticeDetailModel()
                {
                    ProductId  = product.Id
                });
            });

            // Each row carries only the product id; name, weights and costs stay at their defaults
            // until the line is saved and reloaded.
            return model;
        }

        /// <summary>
        /// Prepare elevDismissalNotice search model
        /// </summary>
        /// <param name="searchModel">elevDismissalNotice search model</param>
        /// <returns>elevDismissalNotice search model</returns>
        public virtual async Task<ElevDismissalNoticeSearchModel> PrepareElevDismissalNoticeSearchModelAsync(ElevDismissalNoticeSearchModel searchModel)
        {
            // A null search model fails here at once instead of failing later inside the
            // select-list preparation.
            ArgumentNullException.ThrowIfNull(searchModel);

            //prepare available transactions
            await _elevAdminModelFactory.PrepareIntrastatStatteAsync(searchModel.AvailableStatte);
            
            //prepare  available organizations
            await _elevAdminModelFactory.PrepareCorporationsAsync(searchModel.AvailableCorporations);

            //prepare page parameters
            searchModel.SetGridPageSize();
            // Both drop-down lists are filled before paging, so the filter form shows states and
            // companies even when the grid is empty.
            return searchModel;
        }

        /// <summary>
        /// Prepare paged elevDismissalNotice list model
        /// </summary>
        /// <param name="searchModel">elevDismissalNotice search model</param>
        /// <returns>elevDismissalNotice list model</returns>
        public virtual async Task<ElevDismissalNoticeListModel> PrepareElevDismissalNoticeListModelAsync(ElevDismissalNoticeSearchModel searchModel)
        {
            // Throws for a null model before any time-zone or database work starts.
            ArgumentNullException.ThrowIfNull(searchModel);

            //get parameters to filter elevDismissalNotices
            var selectedTransactionStart = !searchModel.SelectedTransactionStart.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.SelectedTransactionStart.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The entered dates are in the admin user's time zone and are converted to UTC before
            // filtering, so a range ending at midnight local time still matches stored UTC values.
            // An empty bound stays null and leaves that side of the range open.
            var selectedTransactionEnd = !searchModel.SelectedTransactionEnd.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.SelectedTransactionEnd.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());


            // Page is 1-based in the grid and pageIndex is 0-based in the service, so page 1
            // becomes index 0. showHidden is true so the admin list includes every notice.
            var elevDismissalNotices = await _elevDismissalNoticeService.GetElevDismissalNoticesAsync(SelectedState: searchModel.SelectedState,
                                                                                                    SelectedCorporation: searchModel.SelectedCorporation,
                                                                                                    Number: searchModel.SelectedNumber,
                                                                                                    SelectedTransactionStart: selectedTransactionStart,
                                                                                                    SelectedTransactionEnd: selectedTransactionEnd,
                                                                                                    showHidden: true,
                                                                                                    pageIndex: searchModel.Page - 1,
                                                                                                    pageSize: searchModel.PageSize);



            var model = await new ElevDismissalNoticeListModel().PrepareToGridAsync(searchModel, elevDismissalNotices, () =>
            {
                // Each row makes two separate lookups, one for the company and one for the
                // customer, so a page of 15 notices costs 30 extra queries. A missing company or
                // customer leaves its name null rather than throwing.
                return elevDismissalNotices.SelectAwait(async elevDismissalNotice =>
                {
                    // A notice with no expiration date shows DateOpen plus 90 days: opened on 1
                    // March, it shows 30 May. The stored value is not changed.
                    return new ElevDismissalNoticeModel
                    {
                        Id = elevDismissalNotice.Id,
                        DateOpen = elevDismissalNotice.DateOpen,
                        CorporationId = elevDismissalNotice.CorporationId,
                        CorporationName = (await _elevDismissalNoticeService.GetCorporationByIdAsync(elevDismissalNotice.CorporationId))?.name,
                        CreatedBy = (await _customerService.GetCustomerByIdAsync(elevDismissalNotice.CreatedByCustId))?.FirstName,
                        State = elevDismissalNotice.State,
                        StateName = _elevDismissalNoticeService.GetStateById(elevDismissalNotice.State),
                        ExpirationDate = (DateTime?)elevDismissalNotice.ExpirationDate is null ? elevDismissalNotice.DateOpen.AddDays(90) : elevDismissalNotice.ExpirationDate
                    };
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elevDismissalNotice model
        /// </summary>
        /// <param name="model">elevDismissalNotice model</param>
        /// <param name="elevDismissalNotice">elevDismissalNotice</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elevDismissalNotice model</returns>
        public virtual async Task<ElevDismissalNoticeModel> PrepareElevDismissalNoticeModelAsync(ElevDismissalNoticeModel model, elev_dismissal_notice elevDismissalNotice, bool excludeProperties = false)
        {
            // Only the entity is checked for null; model is used straight away, so a null model
            // throws a NullReferenceException on the next line.
            ArgumentNullException.ThrowIfNull(elevDismissalNotice);
            //prepare available article states
            await _elevAdminModelFactory.PrepareIntrastatStatteAsync(model.AvailableStatte, defaultItemText: null);

            // When the current ModelId is not among the options, a "Select" item with value 0 is
            // appended so the drop-down still has an entry to show.
            if (model.AvailableModels?.Any(x => x.Value == model.ModelId.ToString()) != true)
                model.AvailableModels.Add(new SelectListItem(await _localizationService.GetResourceAsync("Admin.Common.Select"), "0"));

            //prepare available organizations
            await _elevAdminModelFactory.PrepareCorporationsAsync(model.AvailableCorporations, defaultItemText: null);

            // Same fallback for the company list: an unknown or zero CorporationId gets a "Select"
            // entry with value 0.
            if (model.AvailableCorporations?.Any(x => x.Value == model.CorporationId.ToString()) != true)
                model.AvailableCorporations.Add(new SelectListItem(await _localizationService.GetResourceAsync("Admin.Common.Select"), "0"));


            //fill in model values from the entity
            if (elevDismissalNotice != null)
            {
                // Properties are always overwritten from the entity, even when excludeProperties
                // is true, because the flag is never read.
                model.Number = elevDismissalNotice.Number;
                model.DateOpen = elevDismissalNotice.DateOpen;
                model.CorporationId = elevDismissalNotice.CorporationId;
                model.CorporationName = (await _elevDismissalNoticeService.GetCorporationByIdAsync(model.CorporationId))?.name;
                model.CreatedBy = (await _customerService.GetCustomerByIdAsync(elevDismissalNotice.CreatedByCustId))?.FirstName;
                model.State = elevDismissalNotice.State;
                model.StateName = _elevDismissalNoticeService.GetStateById(elevDismissalNotice.State);
                // The same 90-day default as in the list view applies here, so both screens show
                // the same expiry date.
                model.ExpirationDate = (DateTime?)elevDismissalNotice.ExpirationDate is null ? elevDismissalNotice.DateOpen.AddDays(90) : elevDismissalNotice.ExpirationDate;
            }
            return model;
        }
        /// <summary>
        /// Prepare elevDismissalNotice detail list model
        /// </summary>
        /// <param name="searchModel">elevDismissalNotice detail search model</param>
        /// <returns>elevDismissalNotice detail list model</returns>
        public virtual async Task<ElevDismissalNoticeDetailListModel> PrepareElevDismissalNoticeDetailListModelAsync(ElevDismissalNoticeDetailSearchModel searchModel, elev_dismissal_notice elevDismissalNotice)
        {
            // The notice itself is not checked; a null notice throws when its Id is read on the
            // next statement.
            ArgumentNullException.ThrowIfNull(searchModel);
            //get parameters to filter elevDismissalNoticeDetails
 
            var elevDismissalNoticeDetails = (await _elevDismissalNoticeDetailService.GetElevDismissalNoticeDetailsAsync(ElevDismissalNoticeId: elevDismissalNotice.Id))
                .ToPagedList(searchModel);

            // All detail lines of the notice are loaded first and then paged in memory, so the
            // cost grows with the total number of lines, not the page size.
            var model = await new ElevDismissalNoticeDetailListModel().PrepareToGridAsync(searchModel, elevDismissalNoticeDetails, () =>
            {
                // The product is fetched three times per line, for vendor, name and tariff code. A
                // deleted product leaves those three fields null. The int casts drop any fraction,
                // so a quantity of 2.7 shows as 2.
                return elevDismissalNoticeDetails.SelectAwait(async (elevDismissalNoticeDetail) =>
                {
                    //fill in model values from the entity
                    var elevDismissalNoticeDetailModel = new ElevDismissalNoticeDetailModel
                    {
                        ProductId = elevDismissalNoticeDetail.ProductId,
                        ListOrdinalNumber = elevDismissalNoticeDetail.ListOrdinalNumber,
                        ProductVendor = (await _productService.GetProductByIdAsync(elevDismissalNoticeDetail.ProductId))?.VendorId.ToString(),
                        ProductName = (await _productService.GetProductByIdAsync(elevDismissalNoticeDetail.ProductId))?.Name,
                        ProductQuantity = (int)elevDismissalNoticeDetail.ProductQuantity,
                        ProductTariffCode = (await _productService.GetProductByIdAsync(elevDismissalNoticeDetail.ProductId))?.ProductTariffCode,
                        ProductGrossWeight = (decimal)elevDismissalNoticeDetail.ProductGrossWeight,
                        ProductNetWeight = (decimal)elevDismissalNoticeDetail.ProductNetWeight,
                        ProductCost = (decimal)elevDismissalNoticeDetail.ProductCost,
                        ProductRestrictionId = elevDismissalNoticeDetail.ProductRestrictionId,
                        ProductMaterialGroupId = elevDismissalNoticeDetail.ProductMaterialGroupId,
                        ProductPosition = elevDismissalNoticeDetail.ProductPosition,
                        ProductMoveQuantity = (int)elevDismissalNoticeDetail.ProductMoveQuantity,
                        ProductOnStock = (int)elevDismissalNoticeDetail.ProductOnStock,
                        Id = elevDismissalNoticeDetail.ElevDismissalNoticeId,
                    };

                    // Id holds the parent notice id, not the detail line's own id, so every row on
                    // a page shares the same Id.
                    return elevDismissalNoticeDetailModel;
                });
            });

            return model;
        }

        #endregion

    }
}
