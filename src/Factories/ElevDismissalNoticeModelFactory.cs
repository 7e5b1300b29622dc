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
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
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
        protected readonly IElevDismissalNoticeDetailService _elevDismissalNoticeDetailService;
        protected readonly IElevDismissalNoticeDetailService _elevDismissalNoticeProductService;
        protected readonly IElevAdminModelFactory _elevAdminModelFactory;
        protected readonly ILocalizationService _localizationService;
        protected readonly IProductService _productService;
        protected readonly IBaseAdminModelFactory _baseAdminModelFactory;
        protected readonly IElevCorporationService _elevCorporationService;
        #endregion

        #region Ctor

        public ElevDismissalNoticeModelFactory(ICustomerService customerService,
            IDateTimeHelper dateTimeHelper,
            IElevDismissalNoticeService elevDismissalNoticeService,
            IElevDismissalNoticeDetailService elevDismissalNoticeDetailService,
            IElevAdminModelFactory elevAdminModelFactory,
            ILocalizationService localizationService,
            IProductService productService,
            IBaseAdminModelFactory baseAdminModelFactory,
            IElevCorporationService elevCorporationService)
        {
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevDismissalNoticeService = elevDismissalNoticeService;
            _elevDismissalNoticeDetailService = elevDismissalNoticeDetailService;
            // The notice's product lines are its detail lines, so the detail service serves both.
            _elevDismissalNoticeProductService = elevDismissalNoticeDetailService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _localizationService = localizationService;
            _productService = productService;
            _baseAdminModelFactory = baseAdminModelFactory;
            _elevCorporationService = elevCorporationService;
        }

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
                return products.Select(product => new ProductModel()
                {
                    Id = product.Id,
                    Name = product.Name
                });
            });

            // Each row carries only the product id and name.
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

            //prepare  available organizations
            await _elevAdminModelFactory.PrepareElevCorporationAsync(searchModel.AvailableCorporations);

            //prepare page parameters
            searchModel.SetGridPageSize();
            // The drop-down list is filled before paging, so the filter form shows companies even
            // when the grid is empty.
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
            var selectedTransactionStart = !searchModel.CreatedOnFrom.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());
            // The entered dates are in the admin user's time zone and are converted to UTC before
            // filtering, so a range ending at midnight local time still matches stored UTC values.
            // An empty bound stays null and leaves that side of the range open.
            var selectedTransactionEnd = !searchModel.CreatedOnTo.HasValue ? null
                : (DateTime?)_dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync());


            // Page is 1-based in the grid and pageIndex is 0-based in the service, so page 1
            // becomes index 0.
            var elevDismissalNotices = await _elevDismissalNoticeService.GetAllElevDismissalNoticesAsync(corporationId: searchModel.SearchCorporationId,
                                                                                                    createdFromUtc: selectedTransactionStart,
                                                                                                    createdToUtc: selectedTransactionEnd,
                                                                                                    searchText: searchModel.SearchTitle,
                                                                                                    pageIndex: searchModel.Page - 1,
                                                                                                    pageSize: searchModel.PageSize);



            var model = await new ElevDismissalNoticeListModel().PrepareToGridAsync(searchModel, elevDismissalNotices, () =>
            {
                // Each row makes two separate lookups, one for the company and one for the
                // customer, so a page of 15 notices costs 30 extra queries. A missing company or
                // customer leaves its name null rather than throwing.
                return elevDismissalNotices.SelectAwait(async elevDismissalNotice =>
                {
                    return new ElevDismissalNoticeModel
                    {
                        Id = elevDismissalNotice.Id,
                        Title = elevDismissalNotice.Title,
                        DismissalNoticeNum = elevDismissalNotice.DismissalNoticeNum,
                        NoticeDate = elevDismissalNotice.NoticeDate,
                        CorporationId = elevDismissalNotice.CorporationId,
                        CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(elevDismissalNotice.CorporationId))?.Name,
                        NoticeRequesterName = (await _customerService.GetCustomerByIdAsync(elevDismissalNotice.NoticeRequesterId))?.FirstName,
                        TotalWithTax = elevDismissalNotice.TotalWithTax ?? 0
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
            // A null model (an edit page) is built from the entity; a new notice has no entity.
            model ??= elevDismissalNotice.ToModel<ElevDismissalNoticeModel>();

            //prepare available organizations
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates, defaultItemText: null);

            // An unknown CorporationId gets a "Select" entry with value 0.
            if (model.AvailableCorporates?.Any(x => x.Value == model.CorporationId.ToString()) != true)
                model.AvailableCorporates.Add(new SelectListItem(await _localizationService.GetResourceAsync("Admin.Common.Select"), "0"));

            //prepare the drop-downs of the people, the contract and the elevator
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableNoticeRequester);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableManagerOfNoticeRequester);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableAccountsDepartmentRepresentative);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableAccountsDepartmentReviewer);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableRecipient);
            await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContract);
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevator);


            //fill in model values from the entity
            if (elevDismissalNotice != null)
            {
                // Properties are always overwritten from the entity, even when excludeProperties
                // is true, because the flag is never read.
                model.DismissalNoticeNum = elevDismissalNotice.DismissalNoticeNum;
                model.NoticeDate = elevDismissalNotice.NoticeDate;
                model.CorporationId = elevDismissalNotice.CorporationId;
                model.CorporateName = (await _elevCorporationService.GetElevCorporationByIdAsync(model.CorporationId))?.Name;
                model.NoticeRequesterName = (await _customerService.GetCustomerByIdAsync(elevDismissalNotice.NoticeRequesterId))?.FirstName;
                model.ElevDismissalNoticeDetailSearchModel = PrepareElevDismissalNoticeDetailSearchModel(model.ElevDismissalNoticeDetailSearchModel, elevDismissalNotice);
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
 
            var elevDismissalNoticeDetails = (await _elevDismissalNoticeDetailService.GetElevDismissalNoticeDetailsByElevDismissalNoticeIdAsync(elevDismissalNotice.Id))
                .ToPagedList(searchModel);

            // All detail lines of the notice are loaded first and then paged in memory, so the
            // cost grows with the total number of lines, not the page size.
            var model = await new ElevDismissalNoticeDetailListModel().PrepareToGridAsync(searchModel, elevDismissalNoticeDetails, () =>
            {
                // The product is fetched once per line for its name. A deleted product leaves the
                // name null.
                return elevDismissalNoticeDetails.SelectAwait(async (elevDismissalNoticeDetail) =>
                {
                    //fill in model values from the entity
                    var elevDismissalNoticeDetailModel = new ElevDismissalNoticeDetailModel
                    {
                        ProductId = elevDismissalNoticeDetail.ProductId,
                        DisplayOrder = elevDismissalNoticeDetail.DisplayOrder ?? 0,
                        ProductName = (await _productService.GetProductByIdAsync(elevDismissalNoticeDetail.ProductId))?.Name,
                        Quantity = elevDismissalNoticeDetail.Quantity,
                        UnitPrice = elevDismissalNoticeDetail.UnitPrice,
                        Total = elevDismissalNoticeDetail.Total,
                        ElevDismissalNoticeId = elevDismissalNoticeDetail.ElevDismissalNoticeId,
                        Id = elevDismissalNoticeDetail.Id,
                    };

                    // Id holds the detail line's own id, so the grid's update and delete reach
                    // that line.
                    return elevDismissalNoticeDetailModel;
                });
            });

            return model;
        }

        #endregion

    }
}
