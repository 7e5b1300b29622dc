/*
 * Builds the admin view models for stage materials requisitions, their product lines and a product
 * picker popup. Grid methods take a one-based page from the search model, fetch entities from the
 * plugin and catalog services, and map each row to a model with display names looked up one by
 * one. The edit path fills a requisition model with its stage name, localized titles and dropdown
 * lists, plus a nested line search model keyed by the requisition id. The line grid later reads
 * that id back to load the lines and adds each line's product name and stock flag. The picker
 * searches catalog products by category and, optionally, its subcategories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Extensions;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Web.Framework.Models.Extensions;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevStageMaterialsRequisitionModelFactory: IElevStageMaterialsRequisitionModelFactory
    {
        #region Fields

        /// <summary>
        /// Used only by the product picker, to widen a category search to its child categories.
        /// </summary>
        private readonly ICategoryService _categoryService;
        private readonly IElevContractService _contractService;
        private readonly IElevCorporationService _corporationService;
        private readonly ICustomerService _customerService;
        /// <summary>
        /// Fills every dropdown list on the requisition edit model.
        /// </summary>
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevGenElevatorService _genElevatorService;
        /// <summary>
        /// Reads each requisition title in one language at a time for the localized models.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevStageMaterialsRequisitionDetailService _materialsRequisitionDetailService;
        private readonly IElevStageMaterialsRequisitionService _materialsRequisitionService;
        private readonly IProductService _productService;
        private readonly IElevStageDetailService _stageDetailService;
        private readonly IElevStageTypeService _stageTypeService;

        #endregion

        #region Ctor

        /// <summary>
        /// All collaborators come from the injector and are stored as given, with no null checks.
        /// </summary>
        public ElevStageMaterialsRequisitionModelFactory(ICategoryService categoryService,
                                                         IElevContractService contractService,
                                                         IElevCorporationService corporationService,
                                                         ICustomerService customerService,
                                                         IElevAdminModelFactory elevAdminModelFactory,
                                                         IElevGenElevatorService genElevatorService,
                                                         ILocalizationService localizationService,
                                                         ILocalizedModelFactory localizedModelFactory,
                                                         IElevStageMaterialsRequisitionDetailService materialsRequisitionDetailService,
                                                         IElevStageMaterialsRequisitionService materialsRequisitionService,
                                                         IProductService productService,
                                                         IElevStageDetailService stageDetailService,
                                                         IElevStageTypeService stageTypeService)
        {
            _categoryService = categoryService;
            _contractService = contractService;
            _corporationService = corporationService;
            _customerService = customerService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _genElevatorService = genElevatorService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _materialsRequisitionDetailService = materialsRequisitionDetailService;
            _materialsRequisitionService = materialsRequisitionService;
            _productService = productService;
            _stageDetailService = stageDetailService;
            _stageTypeService = stageTypeService;
        }

        #endregion

        /// <summary>
        /// Keys the nested line grid to this requisition by copying its id. The line list method
        /// later reads only that id. The requisition is dereferenced, so it must not be null; its
        /// one caller reaches it only inside the non-null branch.
        /// </summary>
        protected virtual ElevStageMaterialsRequisitionDetailSearchModel PrepareElevStageMaterialsRequisitionDetailSearchModel(
            ElevStageMaterialsRequisitionDetailSearchModel searchModel,
            elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            searchModel.ElevStageMaterialsRequisitionId = elevStageMaterialsRequisition.Id;
            searchModel.SetGridPageSize();
            return searchModel;
        }

        /// <summary>
        /// Fills a requisition line model from its line: the product's name and whether it is in
        /// stock.
        /// </summary>
        protected virtual async Task<ElevStageMaterialsRequisitionDetailModel> PrepareElevStageMaterialsRequisitionDetailModelAsync(
            ElevStageMaterialsRequisitionDetailModel model,
            elev_stage_materials_requisition_detail elevStageMaterialsRequisitionDetail)
        {
            // The line grid always passes null here, so every row is mapped fresh from its entity.
            model ??= elevStageMaterialsRequisitionDetail.ToModel<ElevStageMaterialsRequisitionDetailModel>();
            // A product that is not found leaves ProductName null rather than failing.
            model.ProductName = (await _productService.GetProductByIdAsync(elevStageMaterialsRequisitionDetail.ProductId))?.Name;
            model.FromStore = await CheckProductInStoreAsync(elevStageMaterialsRequisitionDetail.ProductId);
            return model;
        }
        /// <summary>
        /// True only when the total stock is above zero, so a count of 0 or below reports false.
        /// The product is fetched again here, so a line costs two product lookups.
        /// </summary>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            return await _productService.GetTotalStockQuantityAsync(
                await _productService.GetProductByIdAsync(productId)) > 0;
        }
        /// <summary>
        /// Sets the popup's defaults: category id 11 is preselected with its subcategories
        /// included, and an "All" warehouse entry with an empty value is added. Nothing is awaited,
        /// so the method completes synchronously.
        /// </summary>
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            searchModel.SearchCategoryId = 11;
            searchModel.SearchIncludeSubCategories = true;
            searchModel.AvailableWarehouses.Add(new SelectListItem
            {
                Text = "All",
                Value = ""
            });
            // The popup grid pages like the host's other popups.
            searchModel.SetPopupGridPageSize();
            return searchModel;
        }
        public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
        {
            // The selected id is always in the list, even 0. Child ids are added only for a
            // positive id with subcategories on. For example, category 11 with children 12 and 13
            // searches [11, 12, 13]. The search keeps showHidden false, and a product type of 0
            // becomes null, meaning any type.
            var categoryIds = new List<int> { searchModel.SearchCategoryId };
            if (searchModel.SearchIncludeSubCategories && searchModel.SearchCategoryId > 0)
                categoryIds.AddRange(await _categoryService.GetChildCategoryIdsAsync(parentCategoryId: searchModel.SearchCategoryId, showHidden: true));

            //get products
            var products =
                await _productService.SearchProductsAsync(
                    categoryIds: categoryIds,
                    keywords: searchModel.SearchProductName,
                    overridePublished:null,
                    storeId: searchModel.SearchStoreId,
                    vendorId: searchModel.SearchVendorId,
                    warehouseId: searchModel.SearchWarehouseId,
                    productType: searchModel.SearchProductTypeId > 0 ? (ProductType?)searchModel.SearchProductTypeId : null,
                    showHidden: false,
                    pageIndex: searchModel.Page - 1,
                    pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new AddProductListModel().PrepareToGrid(searchModel, products, () =>
            {
                //fill in model values from the entity
                return products.Select(product => new ProductModel
                {
                    Id = product.Id,
                    Name = product.Name,
                    Price = product.Price,
                    Sku = product.Sku
                });
            });
            // Picker rows carry only the id, name, price and SKU; every other ProductModel field
            // keeps its default.
            return model;
        }

        /// <summary>
        /// No filter is preset, so the first request lists requisitions with whatever values the
        /// search model arrives with.
        /// </summary>
        public virtual async Task<ElevStageMaterialsRequisitionSearchModel> PrepareElevStageMaterialsRequisitionSearchModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            searchModel.SetGridPageSize();
            return searchModel;
        }

        /// <summary>
        /// Each search field is passed straight to the service as a filter. The grid total comes
        /// from the paged result, not from the mapped rows.
        /// </summary>
        public virtual async Task<ElevStageMaterialsRequisitionListModel> PrepareElevStageMaterialsRequisitionListModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            //get materials requisitions
            var elevStageMaterialsRequisitions = await
            _materialsRequisitionService
            .GetAllElevStageMaterialsRequisitionsAsync(
                    stageId: searchModel.SearchStageDetailId,
                    contractId: searchModel.SearchContractId,
                    elevatorId: searchModel.SearchElevGenElevatorId,
                    corporationId: searchModel.SearchCorporationId,
                    searchText: searchModel.SearchTitle,
                    pageIndex: searchModel.Page - 1,
                    pageSize: searchModel.PageSize);
            // Grid paging follows searchModel.Page, which is one-based; the service is given Page
            // - 1 because it pages from zero, so page 1 asks for index 0. Each row does five
            // separate lookups, so the cost of a page grows with its page size.
            var model = await new ElevStageMaterialsRequisitionListModel().PrepareToGridAsync(searchModel, elevStageMaterialsRequisitions,
                () => elevStageMaterialsRequisitions.SelectAwait(async elevStageMaterialsRequisition =>
                {
                    //fill in model values from the entity
                    var requisitionModel = elevStageMaterialsRequisition.ToModel<ElevStageMaterialsRequisitionModel>();

                    // A requisition with no corporation id is looked up with id 0.
                    var corporation = await _corporationService.GetElevCorporationByIdAsync(elevStageMaterialsRequisition.CorporationId ?? 0);
                    var elevGenElevator = await _genElevatorService.GetElevGenElevatorByIdAsync(elevStageMaterialsRequisition.ElevGenElevatorId);
                    // The stage name is reached in two steps: the requisition's stage detail gives
                    // a stage type id, and the type gives the name.
                    var elevStageDetail = await _stageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.StageId);
                    // When the stage detail is missing, its type is looked up with id 0.
                    var elevStageType = await _stageTypeService.GetElevStageTypeByIdAsync(elevStageDetail?.ElevStageTypeId ?? 0);
                    var elevContract = await _contractService.GetElevContractByIdAsync(elevStageMaterialsRequisition.ContractId);
                    // The technician id is a customer id.
                    var customer = await _customerService.GetCustomerByIdAsync(elevStageMaterialsRequisition.TechnicianId);

                    // If a lookup finds nothing, null-conditional access leaves that display name
                    // null instead of throwing.
                    requisitionModel.CorporateName = corporation?.Name;
                    requisitionModel.ElevGenElevatorName = elevGenElevator?.Name;
                    // The stage text is the stage detail's type name, or an empty string rather
                    // than null when the stage type is not found, while the other display names
                    // stay null.
                    requisitionModel.StageName = elevStageType!=null?elevStageType.Name:"";
                    requisitionModel.ContractName = elevContract?.ContractNum;
                    // The technician is shown by email address, not by a personal name.
                    requisitionModel.TechnicianName = customer?.Email;

                    return requisitionModel;
                }));
            return model;
        }
        /// <summary>
        /// Serves both new and existing requisitions. With an entity, a null model is mapped from
        /// it, and its stage name, line search model and title localization are filled. With no
        /// entity, a given model gets only locales and lists. If both are null, null is returned.
        /// Passing excludeProperties as true keeps the model's existing locales, so posted values
        /// survive a redisplay.
        /// </summary>
        public virtual async Task<ElevStageMaterialsRequisitionModel> PrepareElevStageMaterialsRequisitionModelAsync(ElevStageMaterialsRequisitionModel model,
            elev_stage_materials_requisition elevStageMaterialsRequisition,
            bool excludeProperties = false)
        {
            // Stays null for a new requisition, so each language's locale model keeps its default
            // values.
            Func<ElevStageMaterialsRequisitionLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevStageMaterialsRequisition != null)
            {
                //fill in model values from the entity
                model ??= elevStageMaterialsRequisition.ToModel<ElevStageMaterialsRequisitionModel>();

                // Unlike the list grid, this path leaves StageName null, not an empty string, when
                // the stage type is missing.
                var elevStageDetail = await _stageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.StageId);
                model.StageName = (await _stageTypeService.GetElevStageTypeByIdAsync(elevStageDetail?.ElevStageTypeId ?? 0))?.Name;

                //prepare nested search model
                model.ElevStageMaterialsRequisitionDetailSearchModel = PrepareElevStageMaterialsRequisitionDetailSearchModel(
                    new ElevStageMaterialsRequisitionDetailSearchModel(), elevStageMaterialsRequisition);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The title fills the localized Title; the call turns off the fallback to the
                    // default language, so an untranslated language gets an empty value instead of
                    // the base text.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevStageMaterialsRequisition, entity => entity.Title,
                        languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties && model != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            //prepare available lists, also for a redisplayed form
            if (model != null)
            {
                // Each list is a new instance assigned to the model before it is filled, so
                // entries left from a posted form are replaced, not added to.
                await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporates = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareElevStageAsync(model.AvailableParentStages = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetails = new List<SelectListItem>(), false);
                // The same employee source fills four role lists. Each role gets its own list, so
                // selecting in one leaves the others unchanged.
                await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableInstallationEngineers = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableStoreKeepers = new List<SelectListItem>(), false);
                await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableAccountants = new List<SelectListItem>(), false);
            }

            // Returns the same instance it was given when model was not null, now filled in place.
            return model;
        }

        /// <summary>
        /// Lines are selected by the id in the search model. The requisition parameter is not read,
        /// so the search model must already carry the id set by the nested search model.
        /// </summary>
        public virtual async Task<ElevStageMaterialsRequisitionDetailListModel> PrepareElevStageMaterialsRequisitionDetailListModelAsync(
            ElevStageMaterialsRequisitionDetailSearchModel searchModel, 
            elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Every line of the requisition is loaded and then paged in memory by ToPagedList, so
            // the full set is fetched for each page.
            var elevStageMaterialsRequisitionDetails = 
                (await _materialsRequisitionDetailService.GetElevStageMaterialsRequisitionDetailsByElevStageMaterialsRequisitionIdAsync(
                    searchModel.ElevStageMaterialsRequisitionId)).ToPagedList(searchModel);
            //prepare grid model
            return await new ElevStageMaterialsRequisitionDetailListModel().PrepareToGridAsync(searchModel, elevStageMaterialsRequisitionDetails, () =>
            {
                //fill in model values from the entity
                return elevStageMaterialsRequisitionDetails.SelectAwait(async elevStageMaterialsRequisitionDetail =>
                {
                    // Each row is built by the shared line mapping. That costs two product lookups
                    // per line: one for the name and one in the stock check.
                    return await PrepareElevStageMaterialsRequisitionDetailModelAsync(null, elevStageMaterialsRequisitionDetail);
                });
            });
        }
    }
}
