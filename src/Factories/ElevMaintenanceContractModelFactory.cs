using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Factories;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevator model factory implementation
    /// </summary>
    public partial class ElevMaintenanceContractModelFactory : IElevMaintenanceContractModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ICustomerService _customerService;
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevMaintenanceCardService _elevMaintenanceCardService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractConditionService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevTypeService _elevTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevMaintenanceContractModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
                                                   ICustomerService customerService,
                                                   IDateTimeHelper dateTimeHelper,
                                                   IElevAdminModelFactory elevAdminModelFactory,
                                                   IElevMaintenanceCardService elevMaintenanceCardService,
                                                   IElevMaintenanceContractService elevMaintenanceContractConditionService,
                                                   IElevMaintenanceContractService elevMaintenanceContractService,
                                                   IElevTypeService elevTypeService,
                                                   ILocalizationService localizationService,
                                                   ILocalizedModelFactory localizedModelFactory)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _customerService = customerService;
            _dateTimeHelper = dateTimeHelper;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevMaintenanceCardService = elevMaintenanceCardService;
            _elevMaintenanceContractConditionService = elevMaintenanceContractConditionService;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevTypeService = elevTypeService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare elevator repair condition list model
        /// </summary>
        /// <param name="searchModel">Elevator repair condition search model</param>
        /// <param name="elevMaintenanceContract">Elevator repair item</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elevator repair condition list model
        /// </returns>
        public virtual async Task<ElevMaintenanceContractConditionListModel> PrepareElevMaintenanceContractConditionListModelAsync(ElevMaintenanceContractConditionSearchModel searchModel, elev_maintenance_contract elevMaintenanceContract)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceContract == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContract));

            //get elevator maintenance contract conditions
            var elevMaintenanceContractConditions = (await _elevMaintenanceContractConditionService.GetElevMaintenanceContractConditionsByMaintenanceContractIdAsync(elevMaintenanceContract.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevMaintenanceContractConditionListModel().PrepareToGridAsync(searchModel, elevMaintenanceContractConditions, () =>
            {
                // The grid projects only the current page, since the list is already cut to the
                // search model's page and size.
                return elevMaintenanceContractConditions.SelectAwait(async elevMaintenanceContractCondition =>
                {
                    // Conditions are mapped as they stand, with no date conversion or localization
                    // here; names are localized only in the edit model.
                    return elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elevator repair condition model
        /// </summary>
        /// <param name="model">Elevator maintenance contract condition model</param>
        /// <param name="elevMaintenanceContract">Elevator maintenance contract item</param>
        /// <param name="elevMaintenanceContractCondition">Elevator maintenance contract condition item</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elevator repair condition model
        /// </returns>
        public virtual async Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsync(ElevMaintenanceContractConditionModel model,
            elev_maintenance_contract elevMaintenanceContract, elev_maintenance_contract_condition elevMaintenanceContractCondition, bool excludeProperties = false)
        {
            // This stays null when no condition is given, so the localized models are then built
            // without any values from an entity.
            Func<ElevMaintenanceContractConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevMaintenanceContract == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContract));

            // With a null condition and a null model, the model stays null and setting its
            // contract below throws.
            if (elevMaintenanceContractCondition != null)
            {
                //fill in model values from the entity
                model ??= elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask only for the stored translation for that
                    // language, with no fallback to the default value.
                    locale.Condition = await _localizationService.GetLocalizedAsync(elevMaintenanceContractCondition, entity => entity.Condition, languageId, false, false);
                };
            }

            //the condition belongs to the contract
            model.ElevMaintenanceContractId = elevMaintenanceContract.Id;

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Prepare elevator repair condition search model
        /// </summary>
        /// <param name="searchModel">Elevator maintenance contract condition search model</param>
        /// <param name="elevMaintenanceContract">Elevator maintenance contract item</param>
        /// <returns>Elevator repair condition search model</returns>
        protected virtual ElevMaintenanceContractConditionSearchModel PrepareElevMaintenanceContractConditionSearchModel(ElevMaintenanceContractConditionSearchModel searchModel, elev_maintenance_contract elevMaintenanceContract)
        {
            // The grid lists the conditions of this contract; a null contract fails before the
            // page size is set.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceContract == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContract));

            //prepare page parameters
            searchModel.ElevMaintenanceContractId = elevMaintenanceContract.Id;
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare elevator repair condition model
        /// </summary>
        /// <param name="model">Elevator maintenance contract condition model</param>
        /// <param name="elevMaintenanceContract">Elevator maintenance contract item</param>
        /// <param name="elevMaintenanceContractCondition">Elevator maintenance contract condition item</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elevator repair condition model
        /// </returns>
        public virtual async Task<ElevMaintenanceContractConditionModel> PrepareElevMaintenanceContractConditionModelAsyncPrepareElevMaintenanceContractConditionModelAsync(ElevMaintenanceContractConditionModel model,
            elev_maintenance_contract elevMaintenanceContract, elev_maintenance_contract_condition elevMaintenanceContractCondition, bool excludeProperties = false)
        {
            // This method repeats the condition model preparation above step for step; a change to
            // one should be made to both.
            Func<ElevMaintenanceContractConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevMaintenanceContract == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContract));

            if (elevMaintenanceContractCondition != null)
            {
                //fill in model values from the entity
                model ??= elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();
                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The translation is read per language, so each locale tab shows only what was
                    // saved for it.
                    locale.Condition = await _localizationService.GetLocalizedAsync(elevMaintenanceContractCondition, entity => entity.Condition, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Prepare elevator repair repair  search model
        /// </summary>
        /// <param name="searchModel">Elevator repair repair  search model</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elevator repair repair search model
        /// </returns>
        public virtual async Task<ElevMaintenanceContractSearchModel> PrepareElevMaintenanceContractSearchModelAsync(ElevMaintenanceContractSearchModel searchModel)
        {
            // The elevator type drop-down is filled before paging so the search form can filter by
            // type.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //设置赋值
            searchModel.AvailableElevTypes = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevTypeAsync(searchModel.AvailableElevTypes);

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare paged elevator repair repair list model
        /// </summary>
        /// <param name="searchModel">Elevator repair repair  search model</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the elevator repair repair  list model
        /// </returns>
        public virtual async Task<ElevMaintenanceContractListModel> PrepareElevMaintenanceContractListModelAsync(ElevMaintenanceContractSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elevator repair repair
            var elevMaintenanceContractes = await _elevMaintenanceContractService.GetAllElevMaintenanceContractsAsync(customerId: searchModel.SearchCustomertId,
                contractNum: searchModel.SearchContractNum, elevatorTypeId: searchModel.SearchElevTypeId,
                startRangeUtc: searchModel.CreatedOnFrom, endRangeUtc: searchModel.CreatedOnTo, searchText: searchModel.SearchTitle,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevMaintenanceContractListModel().PrepareToGridAsync(searchModel, elevMaintenanceContractes, () =>
            {
                // Only the current page of contracts is loaded, and this projection runs for
                // every row of it, with two lookups each.
                return elevMaintenanceContractes.SelectAwait(async elevMaintenanceContract =>
                {
                    // The customer is looked up per row; a contract with a missing customer shows
                    // an empty customer text.
                    var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
                    //fill in model values from the entity
                    var elevMaintenanceContractModel = elevMaintenanceContract.ToModel<ElevMaintenanceContractModel>();

                    //convert dates to the user time
                    var dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceContractStartDateUtc, DateTimeKind.Utc);
                    // Stored dates are treated as UTC and shown in the current user's time zone;
                    // the model then holds local time, not UTC.
                    elevMaintenanceContractModel.MaintenanceContractStartDateUtc = dateTime;
                    elevMaintenanceContractModel.CustomerName = customer?.Email+ "(" + customer?.Username + ")";

                    // A missing elevator type leaves ElevTypeName as mapped from the entity rather than
                    // failing the row.
                    elev_type elevTypes = await _elevTypeService.GetElevTypeByIdAsync(elevMaintenanceContract.ElevTypeId);
                    if (elevTypes != null)
                    {
                        elevMaintenanceContractModel.ElevTypeName = elevTypes.Name;
                    }

                    dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceContractEndDateUtc, DateTimeKind.Utc);
                    elevMaintenanceContractModel.MaintenanceContractEndDateUtc = dateTime;

                    return elevMaintenanceContractModel;
                });
            });

            return model;
        }


        /// <summary>
        /// Prepare elevator repair repair model
        /// </summary>
        /// <param name="model">elevator repair repair  model</param>
        /// <param name="elevMaintenanceContract">Elevator repair item</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>
        /// A task that represents the asynchronous operation
        /// The task result contains the Elevator repair repair  model
        /// </returns>
        public virtual async Task<ElevMaintenanceContractModel> PrepareElevMaintenanceContractModelAsync(ElevMaintenanceContractModel model,
            elev_maintenance_contract elevMaintenanceContract, bool excludeProperties = false)
        {
            Func<ElevMaintenanceContractLocalizedModel, int, Task> localizedModelConfiguration = null;

            // For a new contract no values are set and no localized models are built; the caller's
            // model gets only its dropdowns.
            if (elevMaintenanceContract != null)
            {
                //fill in model values from the entity
                model = model ?? elevMaintenanceContract.ToModel<ElevMaintenanceContractModel>();

                // Dates are converted to user time for the form; saving them back needs the
                // reverse conversion to UTC to avoid drift by the zone offset.
                var dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceContractStartDateUtc, DateTimeKind.Utc);
                model.MaintenanceContractStartDateUtc = dateTime;

                dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceContractEndDateUtc, DateTimeKind.Utc);
                model.MaintenanceContractEndDateUtc = dateTime;

                //prepare nested search model
                PrepareElevMaintenanceContractConditionSearchModel(model.ElevMaintenanceContractConditionSearchModel, elevMaintenanceContract);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The title is read for the given language only, with no
                    // fallback, so an untranslated title shows empty in that tab.
                    locale.Title = await _localizationService.GetLocalizedAsync(elevMaintenanceContract, entity => entity.Title, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                if (localizedModelConfiguration != null)
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            //prepare the dropdowns
            model.AvailableStores = new List<SelectListItem>();
            await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores);
            model.AvailableElevMaintenanceContractValues = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevMaintenanceContractValueAsync(model.AvailableElevMaintenanceContractValues);
            model.AvailableElevatorTypes = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevTypeAsync(model.AvailableElevatorTypes);
            model.AvailableCustomers = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers);
            model.AvailableMaintenanceManagers = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareEmployeesAsync(model.AvailableMaintenanceManagers);
            model.AvailableCorporations = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations);

            return model;
        }

        /// <summary>
        /// Gets the maintenance type of the contract, from the flags of its first maintenance card:
        /// 1 paid maintenance (spare parts included), 2 quick maintenance (inspection and repair),
        /// 3 free maintenance (periodic); 0 when the contract has no card or no flag is set
        /// </summary>
        /// <param name="elevMaintenanceContract">Elevator maintenance contract</param>
        /// <returns>The maintenance type identifier</returns>
        public virtual async Task<int> GetMaintenanceTypeIdAsync(elev_maintenance_contract elevMaintenanceContract)
        {
            var elevMaintenanceCard = (await _elevMaintenanceCardService.GetAllElevMaintenanceCardsAsync(maintenanceContractId: elevMaintenanceContract.Id, maintenanceEnded: null)).LastOrDefault();

            return elevMaintenanceCard switch
            {
                { PaidMaintenanceType: true } => 1,
                { QuickMaintenanceType: true } => 2,
                { FreeMaintenanceType: true } => 3,
                _ => 0
            };
        }
        #endregion
    }
}
