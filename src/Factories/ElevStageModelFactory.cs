using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Services.Directory;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Services.Customers;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevStage model factory implementation
    /// </summary>
    public partial class ElevStageModelFactory : IElevStageModelFactory
    {
        #region Methods
  
        /// <summary>
        /// Prepare outstock stage master detail search model
        /// </summary>
        /// <param name="searchModel">elevStage detail search model</param>
        /// <param name="elevStage">elevStage</param>
        /// <returns>elevStage detail search model</returns>
        protected virtual ElevStageDetailSearchModel PrepareElevStageDetailSearchModel(ElevStageDetailSearchModel searchModel, elev_stage elevStage)
        {
            // The grid for detail lines is filtered by this id, so a missing stage is rejected
            // here rather than producing an unfiltered grid.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevStage == null)
                throw new ArgumentNullException(nameof(elevStage));

            searchModel.ElevStageId = elevStage.Id;

            // Applies the configured default grid page size, so the first request pages the same
            // way as later ones.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        #endregion
        #region Methods for Outstock Stage
        /// <summary>
        /// Prepare elevStage search model
        /// </summary>
        /// <param name="searchModel">elevStage search model</param>
        /// <returns>elevStage search model</returns>
        public virtual async Task<ElevStageSearchModel> PrepareElevStageSearchModelAsync(ElevStageSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));


            // The search is always pinned to this one stage-type name, whatever the caller passed
            // in. The type id below is resolved from this name.
            searchModel.StageNames = "Отправитель";
            // Reset so the search model never carries over a selected stage id from an earlier
            // request.
            searchModel.Id = 0;

                // The lookup is by name, so renaming that stage type in the data changes which
                // stages the list shows.
                var InstockStageType = await _elevStageTypeService.GetElevStageTypeByNameAsync(searchModel.StageNames);
                // When no type has that name, 0 is used and becomes the only id in the
                // stageTypeIds filter.
                searchModel.StageType = InstockStageType?.Id ?? 0;

            return searchModel;
        }

        /// <summary>
        /// Prepare paged elevStage list model
        /// </summary>
        /// <param name="searchModel">elevStage search model</param>
        /// <returns>elevStage list model</returns>
        public virtual async Task<ElevStageListModel> PrepareElevStageListModelAsync(ElevStageSearchModel searchModel)
        {
            // The grid's Page is 1-based and the service's pageIndex is 0-based. For example, Page
            // 1 becomes pageIndex 0.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elevStages
            var elevStages = await _elevStageService.GetAllElevStagesAsync(
                    pageIndex: searchModel.Page - 1,
                    pageSize: searchModel.PageSize,
                    stageTypeIds: new List<int>() { searchModel.StageType },
                    outstockContractNo: searchModel.OutstockContractNo // контракт
                );

            //prepare list model
            var model = await new ElevStageListModel().PrepareToGridAsync(searchModel, elevStages, () =>
            {
                // Each row runs the full single-model preparation, including contract dropdown
                // setup, and then overwrites the grid columns below. A page of N stages therefore
                // costs several lookups per row.
                return elevStages.SelectAwait(async elevStage =>
                {
                    //fill in model values from the entity
                   var elevStageModel = await PrepareElevStageModelAsync
                   (model: null, elevStage: elevStage);

                    // These assignments overwrite the values from PrepareElevStageModelAsync. The
                    // contract name is set here directly instead of going through the Locales
                    // built there.
                    elevStageModel.Id = elevStage.Id;
                    // The contract is looked up by id for its display name. A missing contract
                    // leaves the column null instead of throwing.
                    elevStageModel.OutstockContractNo = (await _elevContractService.GetElevContractByIdAsync(elevStage.OutstockContractNoId))?.Name;
                    elevStageModel.OutstockContractDate = elevStage.OutstockContractDate;
                    elevStageModel.OutstockContractYear = elevStage.OutstockContractYear;
                    elevStageModel.StageType = elevStage.StageType;
                    // Email and Username come from two separate customer lookups by the same id.
                    // Either one is null when the customer is not found.
                    elevStageModel.Customer = (await _customerService.GetCustomerByIdAsync(elevStage.StageCustomerId))?.Email;
                    elevStageModel.CustomerName = (await _customerService.GetCustomerByIdAsync(elevStage.StageCustomerId))?.Username;
                    elevStageModel.CreateDate = elevStage.CreatedOnUtc;
                    // The created and updated names come from the manager service, not the
                    // customer service. An unknown id yields a null name.
                    elevStageModel.CreatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStage.CreatedById))?.UserName;
                    elevStageModel.UpdateDate = elevStage.UpdatedOnUtc;
                    elevStageModel.UpdatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStage.UpdatedById))?.UserName;

                    return elevStageModel;
                });
            });

            // The model's total count comes from the paged source, so the grid's pager reflects
            // the service's paging and not the row count.
            return model;
        }

        /// <summary>
        /// Prepare elevStage model
        /// </summary>
        /// <param name="model">elevStage model</param>
        /// <param name="elevStage">elevStage</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>elevStage model</returns>
        public virtual async Task<ElevStageModel> PrepareElevStageModelAsync(ElevStageModel model, elev_stage elevStage, bool excludeProperties = false)
        {
            // This stays null when no entity is given, and then Locales is not built at all.
            Func<ElevStageLocalizedModel, int, Task> localizedModelConfiguration = null;

            // The entity fills the model only if the caller passed none. A caller-supplied model,
            // for example a posted form, keeps its own values.
            if (elevStage != null)
            {
                //fill in model values from the entity
                model ??= new ElevStageModel
                {
                    Id = elevStage.Id,
                    OutstockContractNoId = elevStage.OutstockContractNoId,
                    OutstockContractDate = elevStage.OutstockContractDate,
                    OutstockContractYear = elevStage.OutstockContractYear,
                    StageType = elevStage.StageType,
                    From = (await _addressService.GetAddressByIdAsync(elevStage.FromId))?.FormatAddress(true, false, ", "),
                    To = (await _addressService.GetAddressByIdAsync(elevStage.ToId))?.FormatAddress(true, false, ", "),
                    Count = elevStage.Count,
                    Confirmed = elevStage.Confirmed,
                    ConfirmedById = elevStage.ConfirmedById,
                    Customer = (await _customerService.GetCustomerByIdAsync(elevStage.StageCustomerId))?.Email,
                    CustomerName = (await _customerService.GetCustomerByIdAsync(elevStage.StageCustomerId))?.Username,
                    CreateDate = elevStage.CreatedOnUtc,
                    CreatedById = elevStage.CreatedById,
                    CreatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStage.CreatedById))?.UserName,
                    UpdateDate = elevStage.UpdatedOnUtc,
                    UpdatedById = elevStage.UpdatedById,
                    UpdatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStage.UpdatedById))?.UserName,
                };


                // Every language receives the same contract name, because the contract name is not
                // stored per language.
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.OutstockContractNo = (await _elevContractService.GetElevContractByIdAsync(elevStage.OutstockContractNoId))?.Name;
                };
            }

            // With no entity this is an empty string, so the contract dropdown is prepared without
            // a filter value.
            model.OutstockContractNoSearchText = elevStage?.OutstockContractNoId.ToString() ?? "";

            // This is a display text built from the contract id. For example, id 12 gives "Filter
            // for 12 ".
            model.FacilityOf = "Filter for " + model.OutstockContractNoSearchText + " "; 
            // The contract list is filled on every call, including with excludeProperties, so
            // redisplayed forms still have their dropdown options.
            await _elevAdminModelFactory.PrepareStageContractNoAsync(model.ContractNoList, model.OutstockContractNoSearchText);

            // When properties are excluded, the method stops before the localized models are
            // built, and any Locales already on the model are kept.
            if (excludeProperties)
                return model;

            if (localizedModelConfiguration != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        #endregion


        #region Methods for Inspection stage lines
        /// <summary>
        /// Prepare paged elevStage detail list model
        /// </summary>
        /// <param name="searchModel">elevStage detail search model</param>
        /// <param name="elevStage">elevStage</param>
        /// <returns>elevStage detail list model</returns>
        public virtual async Task<ElevStageDetailListModel> PrepareElevStageDetailListModelAsync(ElevStageDetailSearchModel searchModel,
            elev_stage elevStage)
        {
            // The detail lines are loaded by the stage's id, so both arguments are required.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevStage == null)
                throw new ArgumentNullException(nameof(elevStage));

            //get elevStage details
            var elevStageDetails = (await _elevStageDetailService.GetElevStageDetailsByElevStageIdAsync(elevStage.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevStageDetailListModel().PrepareToGridAsync(searchModel, elevStageDetails, () =>
            {
                // The parent stage is passed into each row so that every line shows the stage's
                // name.
                return elevStageDetails.SelectAwait(async elevStageDetail =>
                {
                    //fill in model values from the entity
                    var elevStageDetailModel = await PrepareElevStageDetailModelAsync(null, elevStage, elevStageDetail);

                    return elevStageDetailModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elevStage detail model
        /// </summary>
        /// <param name="model">elevStage detail model</param>
        /// <param name="elevStage">elevStage</param>
        /// <param name="elevStageDetail">elevStage detail</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>elevStage detail model</returns>
        public virtual async Task<ElevStageDetailModel> PrepareElevStageDetailModelAsync(ElevStageDetailModel model,
            elev_stage elevStage,
            elev_stage_detail elevStageDetail,
            bool excludeProperties = false)
        {
            // This stays null for a new line, so no localized comment entries are built for it.
            Func<ElevStageDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            // fill in model values from the entity


            if (elevStageDetail != null)
            {
                
                //fill in model values from the entity
                model ??= new ElevStageDetailModel
                {
                    Id = elevStageDetail.Id,
                    ElevStageId = elevStageDetail.ElevStageId,
                    StageDate = elevStageDetail.StageDate,
                    CreateDate = elevStageDetail.CreatedOnUtc,
                    CreatedById = elevStageDetail.CreatedById,
                    CreatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStageDetail.CreatedById))?.UserName,
                    UpdateDate = elevStageDetail.UpdatedOnUtc,
                    UpdatedById = elevStageDetail.UpdatedById,
                    UpdatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStageDetail.UpdatedById))?.UserName,
                    ElevStatusChange = (await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.ElevStatusChangeId))?.Name,
                    ElevStatusChangeId = elevStageDetail.ElevStatusChangeId,
                    StageStatusChange = (await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.StageStatusChangeId))?.Name,
                    StageStatusChangeId = elevStageDetail.StageStatusChangeId,
                    ElevStopStatusChangeId = elevStageDetail.ElevStopStatusChangeId,
                    ElevStopStatusChange = (await _elevStopTypeService.GetElevStopTypeByIdAsync(elevStageDetail.ElevStopStatusChangeId))?.Name,
                    ElevDoorStatusChangeId = elevStageDetail.ElevDoorStatusChangeId,
                    ElevDoorStatusChange = (await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevStageDetail.ElevDoorStatusChangeId))?.Name,
                    Comments = elevStageDetail.Comments,
                    StageName = elevStage?.Name,

                };

                // Every language gets the same comment text, because comments are not stored per
                // language.
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Comments = elevStageDetail.Comments;
                };
            }

            //set default values for the new model
            if (elevStageDetail == null)
            {
                // A new line defaults to the server's local time, not UTC, unlike the CreatedOnUtc
                // values.
                model.StageDate = DateTime.Now;
                // The default status text depends only on whether the parent stage's StageType
                // equals 1. With no parent stage, the second text is used.
                model.ElevStatusChange = elevStage?.StageType == 1 ? "Проктировщик" : "Конструктор";
          
                // Without a parent stage the name stays null.
                model.StageName = elevStage?.Name;

            }

            // This prepares the nested stage search model, which always pins it to the fixed
            // stage-type name and resets its Id to 0.
            await _elevStageModelFactory.PrepareElevStageSearchModelAsync(model.ToElevStageSearchModel);

            // This returns before the localized models are built, in the same way as the stage
            // model.
            if (excludeProperties)
                return model;

            if (localizedModelConfiguration != null)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            return model;
        }

        #endregion
    }
}
