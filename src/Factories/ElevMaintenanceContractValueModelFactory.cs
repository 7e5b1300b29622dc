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
using Nop.Services.Media;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev maintenance contract value model factory implementation
    /// </summary>
    public partial class ElevMaintenanceContractValueModelFactory : IElevMaintenanceContractValueModelFactory
    {
        #region Fields

        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevMaintenanceContractValueDetailService _elevContractValueDetailService;
        private readonly IElevMaintenanceContractValueService _elevContractValueService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IPictureService _pictureService;

        #endregion

        #region Ctor

        public ElevMaintenanceContractValueModelFactory(IDateTimeHelper dateTimeHelper,
                                                        IElevMaintenanceContractValueDetailService elevContractValueDetailService,
                                                        IElevMaintenanceContractValueService elevContractValueService,
                                                        ILocalizationService localizationService,
                                                        ILocalizedModelFactory localizedModelFactory,
                                                        IPictureService pictureService)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevContractValueDetailService = elevContractValueDetailService;
            _elevContractValueService = elevContractValueService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
            _pictureService = pictureService;
        }

        #endregion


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
            // The grid lists the instalments of this value; only the value and the page size are set
            // on the search model.
            if (searchModel is null)
                throw new ArgumentNullException(nameof(searchModel));

            //prepare page parameters
            searchModel.ElevMaintenanceContractValueId = elevMaintenanceContractValue?.Id ?? 0;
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
                createdFromUtc: searchModel.CreatedOnFrom,
                createdToUtc: searchModel.CreatedOnTo,
                customerId: searchModel.SearchCustomerId,
                storeId: searchModel.SearchStoreId,
                searchText: searchModel.SearchText,
                searchCorporationId: searchModel.SearchCorporationId,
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
                    var elevContractValueDetailModel = elevContractValueDetail.ToModel<ElevMaintenanceContractValueDetailModel>();

                    // Each row makes its own contract lookup, so a page of N details makes N extra
                    // service calls.
                    var elevContractValue = await _elevContractValueService.GetElevMaintenanceContractValueByIdAsync(elevContractValueDetail.ElevMaintenanceContractValueId);
                    // If the parent contract value is not found, ContractName keeps its default and the
                    // row is still listed. Otherwise it is the value's name.
                    if (elevContractValue != null)
                        elevContractValueDetailModel.ContractName = elevContractValue.Name;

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
            var elevContractValues = await _elevContractValueService.GetAllElevMaintenanceContractValuesAsync(
                  searchText: searchModel.SearchTitle,
                 pageIndex: searchModel.Page - 1,
                 pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevMaintenanceContractValueListModel().PrepareToGrid(searchModel, elevContractValues, () =>
            {
                //fill in model values from the entity
                return elevContractValues.Select(elevContractValue => elevContractValue.ToModel<ElevMaintenanceContractValueModel>());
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
            //fill in model values from the entity when no model is given
            model ??= elevMaintenanceContractValue.ToModel<ElevMaintenanceContractValueModel>();

            // Runs once per language. The value's name goes into the locale's Name
            // without fallback to default-language values.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMaintenanceContractValueLocalizedModel>(async (locale, languageId) =>
            {
                if (elevMaintenanceContractValue != null)
                    locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValue, entity => entity.Name, languageId, false, false);

            });

            //prepare nested search model
            PrepareElevMaintenanceContractValueDetailSearchModel(model.ElevMaintenanceContractValueDetailSearchModel, elevMaintenanceContractValue);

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
            var elevContractValueDetails = (await _elevContractValueDetailService.GetElevMaintenanceContractValueDetailsByElevMaintenanceContractValueIdAsync(
                elevMaintenanceContractValue.Id)).ToPagedList(searchModel);

            //prepare list model
            var model = await new ElevMaintenanceContractValueDetailListModel().PrepareToGridAsync(searchModel, elevContractValueDetails, () =>
            {
                // Same projection as the payments list. Each detail row triggers its own async
                // lookup of its parent contract while PrepareToGridAsync enumerates the sequence.
                return elevContractValueDetails.SelectAwait(async elevContractValueDetail =>
                {
                    //fill in model values from the entity
                    var elevContractValueDetailModel = elevContractValueDetail.ToModel<ElevMaintenanceContractValueDetailModel>();

                    // One service call per row; a page of N details costs N additional lookups.
                    var elevContractValue = await _elevContractValueService.GetElevMaintenanceContractValueByIdAsync(elevContractValueDetail.ElevMaintenanceContractValueId);
                    // A missing parent leaves ContractName at its default instead of failing the
                    // row. The text is the value's name.
                    if (elevContractValue != null)
                        elevContractValueDetailModel.ContractName = elevContractValue.Name;

                    return elevContractValueDetailModel;
                });
            });

            return model;
        }

        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task<ElevMaintenanceContractValueDetailModel> PrepareElevMaintenanceContractValueDetailModelAsync(ElevMaintenanceContractValueDetailModel model,
            elev_maintenance_contract_value elevMaintenanceContractValue, elev_maintenance_contract_value_detail elevMaintenanceContractValueDetail, bool excludeProperties = false)
        {
            //fill in model values from the entity when no model is given; the instalment belongs to the value
            model ??= elevMaintenanceContractValueDetail.ToModel<ElevMaintenanceContractValueDetailModel>();
            model.ElevMaintenanceContractValueId = elevMaintenanceContractValue.Id;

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

            // The callback runs once per language. Passing false, false returns the stored
            // translation only, with no fallback to the default-language value, so untranslated
            // languages show empty.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevMaintenanceContractValueDetailLocalizedModel>(async (locale, languageId) =>
            {
                if (elevMaintenanceContractValueDetail == null)
                    return;
                locale.Name = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValueDetail, entity => entity.Name, languageId, false, false);
                locale.PaymentCondition = await _localizationService.GetLocalizedAsync(elevMaintenanceContractValueDetail, entity => entity.PaymentCondition, languageId, false, false);
            });

            // With excludeProperties set, the values already on the model are kept, such as values
            // posted back when a form is shown again.
            if (!excludeProperties && elevMaintenanceContractValueDetail != null)
            {
                model.Payment = elevMaintenanceContractValueDetail.Payment ?? 0;
                // Only the date part is passed, so the time of day is dropped. Midnight UTC is
                // then shifted into the user's time zone, which can land on the previous or next
                // calendar day.
                model.DueDate = await _dateTimeHelper.ConvertToUserTimeAsync(elevMaintenanceContractValueDetail.DueDate.Date, DateTimeKind.Utc);
            }

            return model;
        }

        /// <summary>
        /// Validates the instalment's picture: true when none is set or the picture exists
        /// </summary>
        /// <param name="model">Elev maintenance contract value detail model</param>
        /// <returns>Whether the picture is valid</returns>
        public virtual async Task<bool> ValidatePictureAsync(ElevMaintenanceContractValueDetailModel model)
        {
            return model.PictureId == 0 || await _pictureService.GetPictureByIdAsync(model.PictureId) != null;
        }

        #endregion
    }
}
