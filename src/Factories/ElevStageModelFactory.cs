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
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevStage model factory implementation
    /// </summary>
    public partial class ElevStageModelFactory : IElevStageModelFactory
    {
        #region Fields

        private readonly ICustomerService _customerService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevContractService _elevContractService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevStageModelFactory(ICustomerService customerService,
                                     IElevAdminModelFactory elevAdminModelFactory,
                                     IElevContractService elevContractService,
                                     IElevDoorTypeService elevDoorTypeService,
                                     IElevGenElevatorService elevGenElevatorService,
                                     IElevStageDetailService elevStageDetailService,
                                     IElevStageService elevStageService,
                                     IElevStageTypeService elevStageTypeService,
                                     IElevStopTypeService elevStopTypeService,
                                     ILocalizationService localizationService,
                                     ILocalizedModelFactory localizedModelFactory)
        {
            _customerService = customerService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevContractService = elevContractService;
            _elevDoorTypeService = elevDoorTypeService;
            _elevGenElevatorService = elevGenElevatorService;
            _elevStageDetailService = elevStageDetailService;
            _elevStageService = elevStageService;
            _elevStageTypeService = elevStageTypeService;
            _elevStopTypeService = elevStopTypeService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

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


            // The list shows the stages of every stage type; the contract filter offers every
            // contract.
            await _elevAdminModelFactory.PrepareElevContractAsync(searchModel.AvailableContracts = new List<SelectListItem>());

            searchModel.SetGridPageSize();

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
                    contractId: searchModel.SearchContractId,
                    searchText: searchModel.SearchText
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

                    // The grid columns below are set on top of the values from
                    // PrepareElevStageModelAsync.
                    elevStageModel.Id = elevStage.Id;
                    // The contract is looked up by id for its display name. A missing contract
                    // leaves the column null instead of throwing.
                    elevStageModel.ContractName = (await _elevContractService.GetElevContractByIdAsync(elevStage.ContractId))?.ContractNum;
                    elevStageModel.ElevatorName = (await _elevGenElevatorService.GetElevGenElevatorByIdAsync(elevStage.ElevGenElevatorId))?.Name;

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
                model ??= elevStage.ToModel<ElevStageModel>();


                // Each language receives the name stored for it, with no fallback to the default
                // language.
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Name = await _localizationService.GetLocalizedAsync(elevStage, entity => entity.Name, languageId, false, false);
                };

                //prepare nested search model
                model.ElevStageDetailSearchModel = PrepareElevStageDetailSearchModel(new ElevStageDetailSearchModel(), elevStage);
            }

            // The dropdown lists are filled on every call, including with excludeProperties, so
            // redisplayed forms still have their options.
            await _elevAdminModelFactory.PrepareElevContractAsync(model.AvailableContracts = new List<SelectListItem>(), false);
            await _elevAdminModelFactory.PrepareElevGenElevatorAsync(model.AvailableElevGenElevators = new List<SelectListItem>(), false);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicalDepManagers = new List<SelectListItem>(), false);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableFinantialDepManagers = new List<SelectListItem>(), false);
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableBranchManagers = new List<SelectListItem>(), false);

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
                model ??= elevStageDetail.ToModel<ElevStageDetailModel>();
                model.ElevStageTypeName = (await _elevStageTypeService.GetElevStageTypeByIdAsync(elevStageDetail.ElevStageTypeId))?.Name;
                model.ElevStopTypeName = (await _elevStopTypeService.GetElevStopTypeByIdAsync(elevStageDetail.ElevStopTypeId ?? 0))?.Name;
                model.ElevDoorTypeName = (await _elevDoorTypeService.GetElevDoorTypeByIdAsync(elevStageDetail.ElevDoorTypeId ?? 0))?.Name;
                model.TechnicianName = (await _customerService.GetCustomerByIdAsync(elevStageDetail.TechnicianId))?.Email;
                model.StageName = elevStage?.Name;

                // Every language gets the same note text, because notes are not stored per
                // language.
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.StageNote = elevStageDetail.StageNote;
                };
            }

            //set default values for the new model
            if (elevStageDetail == null)
            {
                // A new line starts now unless a start date was posted.
                model.StageStartDateUtc ??= DateTime.UtcNow;
                // A new line belongs to the parent stage. Without a parent stage the id stays 0.
                model.ElevStageId = elevStage?.Id ?? 0;

                // Without a parent stage the name stays null.
                model.StageName = elevStage?.Name;

            }

            // The dropdown lists are filled on every call; stop and door types may be left empty.
            await _elevAdminModelFactory.PrepareElevStageTypesAsync(model.AvailableElevStageTypes = new List<SelectListItem>(), false);
            await _elevAdminModelFactory.PrepareElevStopTypesAsync(model.AvailableElevStopTypes = new List<SelectListItem>(), true, "-");
            await _elevAdminModelFactory.PrepareElevDoorTypesAsync(model.AvailableElevDoorTypes = new List<SelectListItem>(), true, "-");
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableTechnicians = new List<SelectListItem>(), false);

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
