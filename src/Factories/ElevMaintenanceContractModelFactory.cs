using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevator model factory implementation
    /// </summary>
    public partial class ElevMaintenanceContractModelFactory : IElevMaintenanceContractModelFactory
    {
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
            var elevMaintenanceContractConditions = (await _elevMaintenanceContractConditionService.GetAllElevMaintenanceContractConditionsAsync(elevMaintenanceContract.Id)).ToPagedList(searchModel);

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

            // With a null condition and a null model, the model stays null and reading its Locales
            // below throws unless excludeProperties is set.
            if (elevMaintenanceContractCondition != null)
            {
                //fill in model values from the entity
                model ??= elevMaintenanceContractCondition.ToModel<ElevMaintenanceContractConditionModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments ask only for the stored translation for that
                    // language, with no fallback to the default value.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractCondition, entity => entity.Name, languageId, false, false);
                };
            }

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
            // The contract is checked but not used further; a null contract still fails before the
            // page size is set.
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            if (elevMaintenanceContract == null)
                throw new ArgumentNullException(nameof(elevMaintenanceContract));

            //prepare page parameters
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
                    locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractCondition, entity => entity.Name, languageId, false, false);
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
            searchModel.ElevTypes = (await _elevAdminModelFactory.PrepareTypeDropDownListAsync()).ToList();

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
            var elevMaintenanceContractes = await _elevMaintenanceContractService.GetAllElevMaintenanceContractAsync();

            //prepare grid model
            var model = await new ElevMaintenanceContractListModel().PrepareToGridAsync(searchModel, elevMaintenanceContractes, () =>
            {
                // All contracts are loaded and passed in unpaged, so this projection runs for
                // every row, with three lookups each.
                return elevMaintenanceContractes.SelectAwait(async elevMaintenanceContract =>
                {
                    // The customer is looked up per row; the display text below reads Email and
                    // Username without a null check, so a contract with a missing customer fails
                    // the whole list.
                    var customer = await _customerService.GetCustomerByIdAsync(elevMaintenanceContract.CustomerId);
                    //fill in model values from the entity
                    var elevMaintenanceContractModel = elevMaintenanceContract.ToModel<ElevMaintenanceContractModel>();

                    //convert dates to the user time
                    var dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceBeginDate, DateTimeKind.Utc);
                    // Stored dates are treated as UTC and shown in the current user's time zone;
                    // the model then holds local time, not UTC.
                    elevMaintenanceContractModel.MaintenanceBeginDate = dateTime;
                    elevMaintenanceContractModel.text = customer.Email+ "(" + customer.Username + ")";

                    // A missing elevator type leaves ElevNo as mapped from the entity rather than
                    // failing the row.
                    elev_type elevTypes = await _elevTypeService.GetElevTypeAsync(elevMaintenanceContract.Elev_Type_Id);
                    if (elevTypes != null)
                    {
                        elevMaintenanceContractModel.ElevNo = elevTypes.Name;
                    }

                    dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceEndDate, DateTimeKind.Utc);
                    elevMaintenanceContractModel.MaintenanceEndDate = dateTime;

                    // Creation time is converted the same way, so every date in the grid is in one
                    // time zone.
                    elevMaintenanceContractModel.CreatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.CreatedOn, DateTimeKind.Utc);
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
            // model is returned as passed in.
            if (elevMaintenanceContract != null)
            {
                //fill in model values from the entity
                model = model ?? elevMaintenanceContract.ToModel<ElevMaintenanceContractModel>();

                // Default customer settings are taken for the contract's creator, not for the user
                // viewing the form, and the "percent" key selects which setting applies.
                model.BaseElevCustomerDefaultSetting = await _baseElevCustomerDefaultService.GetCurrentBaseElevCustomerDefaultSettingModelAsync(elevMaintenanceContract.CreatedBy, "percent");

                // The status is copied here because the mapped model may not carry it under
                // StatusId.
                model.StatusId = elevMaintenanceContract.Status;

                // Dates are converted to user time for the form; saving them back needs the
                // reverse conversion to UTC to avoid drift by the zone offset.
                var dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceBeginDate, DateTimeKind.Utc);
                model.MaintenanceBeginDate = dateTime;

                dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.MaintenanceEndDate, DateTimeKind.Utc);
                model.MaintenanceEndDate = dateTime;

                dateTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContract.CreatedOn, DateTimeKind.Utc);
                model.CreatedOn = dateTime;

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Each of the four remarks is read for the given language only, with no
                    // fallback, so untranslated remarks show empty in that tab.
                    locale.UpRemark = await _localizationService.GetLocalizedAsync(elevMaintenanceContract, entity => entity.UpRemark, languageId, false, false);
                    locale.AcceptRemark = await _localizationService.GetLocalizedAsync(elevMaintenanceContract, entity => entity.AcceptRemark, languageId, false, false);
                    locale.XzRemark = await _localizationService.GetLocalizedAsync(elevMaintenanceContract, entity => entity.XzRemark, languageId, false, false);
                    locale.Remark = await _localizationService.GetLocalizedAsync(elevMaintenanceContract, entity => entity.Remark, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                if (localizedModelConfiguration != null)
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            // The returned model can be null when both the model and the contract were null.
            return model;
        }
        #endregion
    }
}
