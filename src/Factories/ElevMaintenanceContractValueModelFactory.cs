using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Localization;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev maintenance contract value model factory implementation
    /// </summary>
    public partial class ElevMaintenanceContractValueModelFactory : IElevMaintenanceContractValueModelFactory
    {

        #region Methods

        /// <summary>
        /// Prepare elev maintenance contract value detail search model
        /// </summary>
        /// <param name="searchModel">Elev contract value detail search model</param>
        /// <param name="elevMaintenanceContractValue">Elev maintenance contract value</param>
        /// <returns>Elev contract value detail search model</returns>
        protected virtual ElevMaintenanceContractValueDetailSearchModel PrepareElevMaintenanceContractValueDetailSearchModel(ElevMaintenanceContractValueDetailSearchModel searchModel,
            elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // Only the page size is set on the search model.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            return searchModel;
        }

        /// <summary>
        /// Prepare elev maintenance contract value detail search model
        /// </summary>
        /// <param name="searchModel">Elev contract value detail search model</param>
        /// <returns>Elev contract value detail search model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailSearchModel> PrepareElevMaintenanceContractValueDetailSearchModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel)
        {
            // Page size comes from the admin grid settings and must be set before the grid
            // requests data.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.SetGridPageSize();

            var status = await _localizationService.GetResourceAsync("Nop.Plugin.FenriNia.Eevator.ElevContractValueDetailStatus");

            return searchModel;
        }

        /// <summary>
        /// Prepare elev maintenance contract value search model
        /// </summary>
        /// <param name="searchModel">Elev contract value search model</param>
        /// <returns>Elev contract value search model</returns>
        public virtual Task<ElevMaintenanceContractValueSearchModel> PrepareElevMaintenanceContractValueSearchModelAsync(ElevMaintenanceContractValueSearchModel searchModel)
        {
            // No awaited work here; the result is wrapped with Task.FromResult to fit the async
            // interface.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev maintenance contract value detail list model
        /// </summary>
        /// <param name="searchModel">Elev contract value detail search model</param>
        /// <returns>Elev contract value detail list model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailPaymentsListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel)
        {
            // Grid pages are 1-based and the service takes a 0-based index, so page 1 becomes
            // index 0.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter comments
            var elevContractValueDetails = await _elevContractValueDetailService.GetAllElevMaintenanceContractValueDetailAsync(
                orderByContractValueDetail: searchModel.OrderByContractValueDetail,
                orderTypeContractValueDetail: searchModel.OrderTypeContractValueDetail,
                getOnlyTotalCount: true,
                getOnlyTotalSumma: true,
                elevMaintenanceContractValueId: searchModel.ElevMaintenanceContractValueId,
                genesisMounth: searchModel.GenesisMounth,
                genesisYear: searchModel.GenesisYear,
                genesisMounthEnd: searchModel.GenesisMounthEnd,
                genesisYearEnd: searchModel.GenesisYearEnd,
                showOnlyAccepted: searchModel.ShowOnlyAccepted,
                customerId: searchModel.CustomerId,
                managerId: searchModel.ManagerId,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new  ElevMaintenanceContractValueDetailListModel().PrepareToGridAsync(searchModel, elevContractValueDetails, () =>
            {
                // The projection is an async sequence that PrepareToGridAsync enumerates, so each
                // row's contract lookup runs while the grid is being built, not when this lambda
                // returns.
                return elevContractValueDetails.SelectAwait(async elevContractValueDetail =>
                {
                    //fill in model values from the entity
                    var elevContractValueDetailModel = new ElevMaintenanceContractValueDetailModel
                    {
                        Id = elevContractValueDetail.id,
                        AmountValue = elevContractValueDetail.amount_value
                    };

                    // Each row makes its own contract lookup, so a page of N details makes N extra
                    // service calls.
                    var elevContractValue = await _elevContractValueService.GetElevMaintenanceContractValueByIdAsync(elevContractValueDetail.contract_value_id);
                    // If the parent contract is not found, ContractName keeps its default and the
                    // row is still listed. Otherwise it is built as number "/" additional number "
                    // от " date, with the date in day.month.four-digit-year form.
                    if (elevContractValue != null)
                        elevContractValueDetailModel.ContractName = elevContractValue.contract_name_number + "/" + elevContractValue.contract_name_number_add + " от " + elevContractValue.genesis_date.ToString("dd.MM.yyyy");

                    return elevContractValueDetailModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare paged elev maintenance contract value list model
        /// </summary>
        /// <param name="searchModel">Elev contract value search model</param>
        /// <returns>Elev contract value list model</returns>
        public virtual async Task<ElevMaintenanceContractValueListModel> PrepareElevMaintenanceContractValueListModelAsync(ElevMaintenanceContractValueSearchModel searchModel)
        {
            // showHidden is true, so the admin list includes hidden contracts as well.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //get parameters to filter comments
            var showHidden = true;

            //get elev maintenance contract values
            var elevContractValues = await _elevContractValueService.GetAllElevMaintenanceContractValueAsync(
                showHidden: showHidden,
                  orderByContractValue: searchModel.OrderByContractValue,
                  orderTypeContractValue: searchModel.OrderTypeContractValue,
                  getOnlyTotalCount: false,
                  getOnlyTotalSumma: false,
                  roleId: null,
                  nameContractValue: searchModel.NameContractValue,
                 pageIndex: searchModel.Page - 1,
                 pageSize: searchModel.PageSize,
                 managerId: searchModel.ManagerId);

            //prepare list model
            var model = new ElevMaintenanceContractValueListModel().PrepareToGrid(searchModel, elevContractValues, () =>
            {
                //fill in model values from the entity
                return elevContractValues.Select(elevContractValue => new ElevMaintenanceContractValueModel
                {
                    Id = elevContractValue.id,
                    genesis_date = elevContractValue.genesis_date
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev maintenance contract value model
        /// </summary>
        /// <param name="model">Elev contract value model</param>
        /// <param name="elevMaintenanceContractValue">Elev maintenance contract value</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev contract value model</returns>
        public virtual async Task<ElevMaintenanceContractValueModel> PrepareElevMaintenanceContractValueModelAsync(ElevMaintenanceContractValueModel model,
            elev_maintenance_contract_value elevMaintenanceContractValue, bool excludeProperties = false)
        {
            // Runs once per language. The contract's two number parts go into the locale's Name
            // and Sum without fallback to default-language values.
            model.LocalizedNames = await _localizedModelFactory.PrepareLocalizedModelsAsync(async (locale, languageId) =>
            {
                locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValue, entity => entity.contract_name_number, languageId, false, false);
                locale.Sum = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValue, entity => entity.contract_name_number_add, languageId, false, false);

            });

            return model;
        }

        /// <summary>
        /// Prepare elev maintenance contract value detail list model
        /// </summary>
        /// <param name="searchModel">Elev contract value detail search model</param>
        /// <param name="elevMaintenanceContractValue">Elev maintenance contract value</param>
        /// <returns>Elev contract value detail list model</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailListModel> PrepareElevMaintenanceContractValueDetailListModelAsync(ElevMaintenanceContractValueDetailSearchModel searchModel,
            elev_maintenance_contract_value elevMaintenanceContractValue)
        {
            // The contract id filter comes from the passed entity, not from the search model, so
            // the entity must be non-null.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //get elev contract value detail comments
            var elevContractValueDetails = await _elevContractValueDetailService.GetAllElevMaintenanceContractValueDetailAsync(
                orderByContractValueDetail: searchModel.OrderByContractValueDetail,
                orderTypeContractValueDetail: searchModel.OrderTypeContractValueDetail,
                getOnlyTotalCount: true,
                getOnlyTotalSumma: true,
                elevMaintenanceContractValueId: elevMaintenanceContractValue.id,
                genesisMounth: searchModel.GenesisMounth,
                genesisYear: searchModel.GenesisYear,
                genesisMounthEnd: searchModel.GenesisMounthEnd,
                genesisYearEnd: searchModel.GenesisYearEnd,
                showOnlyAccepted: searchModel.ShowOnlyAccepted,
                customerId: searchModel.CustomerId,
                managerId: searchModel.ManagerId,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new ElevMaintenanceContractValueDetailListModel().PrepareToGridAsync(searchModel, elevContractValueDetails, () =>
            {
                // Same projection as the payments list. Each detail row triggers its own async
                // lookup of its parent contract while PrepareToGridAsync enumerates the sequence.
                return elevContractValueDetails.SelectAwait(async elevContractValueDetail =>
                {
                    //fill in model values from the entity
                    var elevContractValueDetailModel = new ElevMaintenanceContractValueDetailModel
                    {
                        Id = elevContractValueDetail.id,
                        AmountValue = elevContractValueDetail.amount_value
                    };

                    // One service call per row; a page of N details costs N additional lookups.
                    var elevContractValue = await _elevContractValueService.GetElevMaintenanceContractValueByIdAsync(elevContractValueDetail.contract_value_id);
                    // A missing parent leaves ContractName at its default instead of failing the
                    // row. The text is number, "/", additional number, " от ", then the date as
                    // dd.MM.yyyy.
                    if (elevContractValue != null)
                        elevContractValueDetailModel.ContractName = elevContractValue.contract_name_number + "/" + elevContractValue.contract_name_number_add + " от " + elevContractValue.genesis_date.ToString("dd.MM.yyyy");

                    return elevContractValueDetailModel;
                });
            });

            return model;
        }

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailModel> PrepareElevMaintenanceContractValueDetailModelAsync(ElevMaintenanceContractValueDetailModel model,
            elev_maintenance_contract_value elevMaintenanceContractValue, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, bool excludeProperties = false)
        {
            //elev type values
            var amountTypes = new List<SelectListItem>() 
            {
                new SelectListItem
                {
                    Text = "Деньги",
                    Value = "mony"
                },
                new SelectListItem
                {
                    Text = "Неустойка",
                    Value = "dwell"
                },
            };
            // Inserted at index 0 so the prompt is always listed first. Its empty Value lets the
            // form post without choosing an amount type.
            amountTypes.Insert(0, new SelectListItem { Text = "Please chose", Value = "" });

            // Items are appended to whatever AvailableAmountTypes already holds, so preparing the
            // same model twice lists every choice twice.
            foreach (var amountType in amountTypes)
            {
                // Selection uses exact, case-sensitive string equality with model.AmountType. A
                // null or unknown AmountType leaves no item selected, because an empty string
                // never equals null.
                model.AvailableAmountTypes.Add(new SelectListItem
                {
                    Selected = (amountType.Value.Equals(model.AmountType)) ? true : false,
                    Text = amountType.Text,
                    Value = amountType.Value
                });
            }

            // The callback runs once per language. Passing false, false returns the stored
            // translation only, with no fallback to the default-language value, so untranslated
            // languages show empty.
            model.LocalizedNames = await _localizedModelFactory.PrepareLocalizedModelsAsync(async (locale, languageId) =>
            {
                locale.Comment = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValueDetail, entity => entity.payment_details, languageId, false, false);
            });

            // With excludeProperties set, the values already on the model are kept, such as values
            // posted back when a form is shown again.
            if (!excludeProperties)
            {
                model.AmountValue = elevMaintenanceContractValueDetail.amount_value;
                // Only the date part is passed, so the time of day is dropped. Midnight UTC is
                // then shifted into the user's time zone, which can land on the previous or next
                // calendar day.
                model.CreatedDate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContractValueDetail.genesis_date.Date, DateTimeKind.Utc);
            }

            return model;
        }

        #endregion
    }
}
