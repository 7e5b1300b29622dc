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

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevStageMaterialsRequisitionModelFactory: IElevStageMaterialsRequisitionModelFactory
    {
        protected virtual ElevStageMaterialsRequisitionDetailSearchModel PrepareElevStageMaterialsRequisitionDetailSearchModel(
            ElevStageMaterialsRequisitionDetailSearchModel searchModel,
            elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            return searchModel;
        }
        /// <summary>
        /// True only when the product's total stock over its warehouses is above zero; zero or
        /// negative stock counts as not in store.
        /// </summary>
        protected virtual async Task<bool> CheckProductInStoreAsync(int productId)
        {
            return await _productService.GetTotalStockQuantityAsync(
                await _productService.GetProductByIdAsync(productId)) > 0;
        }
        public virtual async Task<AddProductSearchModel> PrepareAddProductSearchModelAsync(AddProductSearchModel searchModel)
        {
            // The category filter is fixed to this id and includes its subcategories, so the
            // picker only offers products from that branch of the catalog.
            searchModel.SearchCategoryId = 11;
            searchModel.SearchIncludeSubCategories = true;
            // The empty value stands for no warehouse filter; it is added before the service fills
            // the list, so it comes first.
            searchModel.AvailableWarehouses.Add(new SelectListItem
            {
                Text = "All",
                Value = ""
            });
            // The synchronous service call runs on a thread-pool thread, and it updates the same
            // search model that is then returned.
            await Task.Run(() => _materialsRequisitionService.GetAddProductSearchModel(searchModel));
            return searchModel;
        }
        public virtual async Task<AddProductListModel> PrepareAddProductListModelAsync(AddProductSearchModel searchModel)
        {
            //get products
            var products =
                await _productService.SearchProductsAsync(
                    categoryIds: new List<int> { searchModel.SearchCategoryId },
                    keywords: searchModel.SearchProductName,
                    overridePublished:null,
                    storeId: _storeContext.GetCurrentStoregefromGenericAttributeId().FirstOrDefault(),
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
                    Sku = product.Sku
                });
            });
            return model;
        }

        public virtual async Task<ElevStageMaterialsRequisitionSearchModel> PrepareElevStageMaterialsRequisitionSearchModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            await Task.Run(() => _materialsRequisitionService
                .GetElevStageMaterialsRequisitionSearchModel(searchModel));
            return searchModel;
        }

        public virtual async Task<ElevStageMaterialsRequisitionListModel> PrepareElevStageMaterialsRequisitionListModelAsync(ElevStageMaterialsRequisitionSearchModel searchModel)
        {
            //get materials requisitions
            var elevStageMaterialsRequisitions = await
            _materialsRequisitionService
            .SearchElevStageMaterialsRequisition(
                    invoiceNumber: searchModel.SearchInvoiceNumber,
                    includeDeleted: searchModel.SearchIncludeDeleted,
                    creatorOfRequestId: searchModel.SearchCreatorOfRequestId,
                    customerId: _workContext.GetCurrentCustomerIdFromGenericAttributeId(),
                    page: searchModel.Page - 1,
                    pageSize: searchModel.PageSize);
            // Grid paging follows searchModel.Page, which is one-based; the service is given Page
            // - 1 because it pages from zero, so page 1 asks for index 0. Each row does six
            // separate lookups, so the cost of a page grows with its page size.
            var model = await new ElevStageMaterialsRequisitionListModel().PrepareToGridAsync(searchModel, elevStageMaterialsRequisitions,
                () => elevStageMaterialsRequisitions.SelectAwait(async elevStageMaterialsRequisition =>
                {
                    //fill in model values from the entity
                    var requisitionModel = new ElevStageMaterialsRequisitionModel
                    {
                        Id = elevStageMaterialsRequisition.Id,
                        CorporationId = elevStageMaterialsRequisition.ElevCorporationId,
                        GeneralId = elevStageMaterialsRequisition.ElevGeneralInfoId,
                        ElevatorId = elevStageMaterialsRequisition.ElevGenElevatorId,
                        StageDetailId = elevStageMaterialsRequisition.ElevStageDetailId,
                        StageTypeId = elevStageMaterialsRequisition.ElevStageTypeId,
                        ContractId = elevStageMaterialsRequisition.ElevContractId,
                        CustomerId = elevStageMaterialsRequisition.CustomerOfRequestId,
                        InvoiceNumber = elevStageMaterialsRequisition.InvoiceNumber,
                        Address = elevStageMaterialsRequisition.Address,
                        Longitude = elevStageMaterialsRequisition.Longitude,
                        Latitude = elevStageMaterialsRequisition.Latitude,
                        ActualDeliveryDate = await _dateTimeHelper.ConvertToUserTimeAsync(
                            elevStageMaterialsRequisition.ActualDeliveryDate ?? default, DateTimeKind.Utc)
                    };
                    // The hour field is set from the date after it has been converted, so both
                    // inputs show the same moment in the user's time zone.
                    requisitionModel.ActualDeliveryDateHour = requisitionModel.ActualDeliveryDate;

                    var corporation = await _corporationService.GetElevCorporationByIdAsync(elevStageMaterialsRequisition.ElevCorporationId);
                    var elevGenElevator = await _genElevatorService.GetElevGenElevatorByIdAsync(elevStageMaterialsRequisition.ElevGenElevatorId);
                    var elevStageDetail = await _stageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.ElevStageDetailId);
                    var elevStageType = await _stageTypeService.GetElevStageTypeByIdAsync(elevStageMaterialsRequisition.ElevStageTypeId);
                    var elevContract = await _contractService.GetElevContractByIdAsync(elevStageMaterialsRequisition.ElevContractId);
                    var customer = await _customerService.GetCustomerByIdAsync(elevStageMaterialsRequisition.CustomerOfRequestId);

                    requisitionModel.CorporationName = corporation?.Name;
                    requisitionModel.ElevatorCode = elevGenElevator?.ElevatorCode;
                    requisitionModel.StageName = elevStageDetail?.StageName;
                    requisitionModel.Stage_work = elevStageDetail?.Stage_work;
                    // The stage type text falls back to an empty string rather than null when the
                    // stage type is not found, while the other display names stay null.
                    requisitionModel.StageTypeText = elevStageType!=null?elevStageType.Title:"";
                    requisitionModel.ContractText = elevContract?.Description;
                    // Unlike the other lookups, this call is not guarded with ?., so a requisition
                    // whose creator customer no longer exists depends on how this extension
                    // handles a null customer.
                    requisitionModel.Creator = customer.GetElevFullNamegFromCustomerContact();
                    requisitionModel.CustomerText = requisitionModel.Creator;

                    return requisitionModel;
                }));
            return model;
        }
        public virtual async Task<ElevStageMaterialsRequisitionModel> PrepareElevStageMaterialsRequisitionModelAsync(ElevStageMaterialsRequisitionModel model,
            elev_stage_materials_requisition elevStageMaterialsRequisition,
            bool excludeProperties = false)
        {
            Func<ElevStageMaterialsRequisitionLocalizedModel, int, Task> localizedModelConfiguration = null;

            // When no entity is given, the model is returned as passed in and the localized
            // configuration stays null, so the locales are built without values from the entity.
            if (elevStageMaterialsRequisition != null)
            {
                //fill in model values from the entity
                model ??= new ElevStageMaterialsRequisitionModel
                {
                    Id = elevStageMaterialsRequisition.Id,
                    CorporationId = elevStageMaterialsRequisition.ElevCorporationId,
                    GeneralId = elevStageMaterialsRequisition.ElevGeneralInfoId,
                    ElevatorId = elevStageMaterialsRequisition.ElevGenElevatorId,
                    StageDetailId = elevStageMaterialsRequisition.ElevStageDetailId,
                    StageTypeId = elevStageMaterialsRequisition.ElevStageTypeId,
                    ContractId = elevStageMaterialsRequisition.ElevContractId,
                    CustomerId = elevStageMaterialsRequisition.CustomerOfRequestId,
                };
                // These fields are copied even when the caller supplied a model, so on a form post
                // the stored address, coordinates, invoice number and delivery date replace what
                // was posted.
                model.ElevatorId = elevStageMaterialsRequisition.ElevGenElevatorId;
                model.Address = elevStageMaterialsRequisition.Address;
                model.Longitude = elevStageMaterialsRequisition.Longitude;
                model.Latitude = elevStageMaterialsRequisition.Latitude;
                model.InvoiceNumber = elevStageMaterialsRequisition.InvoiceNumber;
                // A missing delivery date is passed on as DateTime's default value and converted
                // as UTC, so the model never holds null here; the view gets the minimum date moved
                // into the user's zone instead.
                model.ActualDeliveryDate = await _dateTimeHelper.ConvertToUserTimeAsync(
                    elevStageMaterialsRequisition.ActualDeliveryDate ?? default, DateTimeKind.Utc);
                model.ActualDeliveryDateHour = model.ActualDeliveryDate;

                var elevStageDetail = await _stageDetailService.GetElevStageDetailByIdAsync(elevStageMaterialsRequisition.ElevStageDetailId);
                model.StageName = elevStageDetail?.StageName;
                model.Stage_work = elevStageDetail?.Stage_work;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The invoice number is what fills the localized Name; both calls turn off the
                    // fallback to the default language, so an untranslated language gets an empty
                    // value instead of the base text.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevStageMaterialsRequisition, entity => entity.InvoiceNumber,
                        languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevStageMaterialsRequisition, entity => entity.ShortDescription,
                        languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties && model != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        public virtual async Task<ElevStageMaterialsRequisitionDetailListModel> PrepareElevStageMaterialsRequisitionDetailListModelAsync(
            ElevStageMaterialsRequisitionDetailSearchModel searchModel, 
            elev_stage_materials_requisition elevStageMaterialsRequisition)
        {
            // Every detail of the requisition is loaded first and paged in memory, so the page
            // size only limits what is mapped, not what is read. The id comes from the search
            // model, not from the entity parameter.
            var elevStageMaterialsRequisitionDetails = 
                (await _materialsRequisitionService.GetElevStageMaterialsRequisitionDetailByElevStageMaterialsRequisitionIdAsync(
                    searchModel.ElevStageMaterialsRequisitionId)).ToPagedList(searchModel);
            //prepare grid model
            return await new ElevStageMaterialsRequisitionDetailListModel().PrepareToGridAsync(searchModel, elevStageMaterialsRequisitionDetails, () =>
            {
                //fill in model values from the entity
                return elevStageMaterialsRequisitionDetails.SelectAwait(async elevStageMaterialsRequisitionDetail =>
                {
                    // A null model is passed so that each row gets a fresh model built from its
                    // detail entity.
                    return await PrepareElevStageMaterialsRequisitionDetailModelAsync(null, elevStageMaterialsRequisitionDetail);
                });
            });
        }
    }
}
