using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using System;
using System.Linq;
using System.Threading.Tasks;
using static Nop.Plugin.FenriNia.Eevator.Domain.elev_contractextension_value;
using static Nop.Plugin.FenriNia.Eevator.Domain.elev_contractextension_value_installments;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the contractext value model factory implementation
    /// </summary>
    public partial class ElevContractExtensionValueModelFactory : IElevContractExtensionValueModelFactory
    {
        #region Fields

        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevContractExtensionValueInstallmentsService _elevContractExtensionValueInstallmentsService;
        private readonly IElevContractExtensionValueService _elevContractExtensionValueService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevContractExtensionValueModelFactory(IElevAdminModelFactory elevAdminModelFactory,
            IElevContractExtensionValueInstallmentsService elevContractExtensionValueInstallmentsService,
            IElevContractExtensionValueService elevContractExtensionValueService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory)
        {
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevContractExtensionValueInstallmentsService = elevContractExtensionValueInstallmentsService;
            _elevContractExtensionValueService = elevContractExtensionValueService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare contract value installments search model
        /// </summary>
        /// <param name="searchModel">Contractextension value installments search model</param>
        /// <param name="elevContractExtensionValue">contractextension value</param>
        /// <returns>Contractextension value installments search model</returns>
        protected virtual ElevContractExtensionValueInstallmentsSearchModel PrepareElevContractExtensionValueInstallmentsSearchModel(
            ElevContractExtensionValueInstallmentsSearchModel searchModel,
            elev_contractextension_value elevContractExtensionValue)
        {
            //prepare search model
            // Only the value's id is copied; the installment grid lists the installments of that
            // extension value.
            searchModel.ElevContractExtensionValueId = elevContractExtensionValue.Id;

            //prepare page parameters
            searchModel.SetGridPageSize();

            // The same instance is returned, so callers may ignore the result and keep using the
            // model they passed in.
            return searchModel;
        }

        /// <summary>
        /// Prepare contractext value search model
        /// </summary>
        /// <param name="searchModel">contractext value search model</param>
        /// <returns>contractext value search model</returns>
        public virtual Task<ElevContractExtensionValueSearchModel> PrepareElevContractExtensionValueSearchModelAsync(ElevContractExtensionValueSearchModel searchModel)
        {
            //prepare page parameters
            searchModel.SetGridPageSize();

            // Nothing here waits, so the already-completed task avoids an async state machine
            // while still matching the async interface.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged contractext value list model
        /// </summary>
        /// <param name="searchModel">contractext value search model</param>
        /// <returns>contractext value list model</returns>
        public virtual async Task<ElevContractExtensionValueListModel> PrepareElevContractExtensionValueListModelAsync(ElevContractExtensionValueSearchModel searchModel)
        {
            //get contractext values
            var elevContractExtensionValues = await _elevContractExtensionValueService.GetAllElevContractExtensionValuesAsync(
                searchText: searchModel.SearchTitle,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevContractExtensionValueListModel().PrepareToGrid(searchModel, elevContractExtensionValues, () =>
            {
                // The projection runs inside the callback, so rows are mapped only when the grid
                // asks for them, and only for the current page.
                return elevContractExtensionValues.Select(contractext =>
                {
                    return contractext.ToModel<ElevContractExtensionValueModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare contractext value model
        /// </summary>
        /// <param name="model">contractext value model</param>
        /// <param name="elevContractExtensionValue">contractext value</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>contractext value model</returns>
        public virtual async Task<ElevContractExtensionValueModel> PrepareElevContractExtensionValueModelAsync(ElevContractExtensionValueModel model,
            elev_contractextension_value elevContractExtensionValue, bool excludeProperties = false)
        {
            // With a null entity the form is for a new value: the block below is skipped and the
            // defaults further down apply.
            if (elevContractExtensionValue != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // The entity is mapped only when no model is given; a model posted back from a
                    // failed save keeps what the user typed.
                    model = elevContractExtensionValue.ToModel<ElevContractExtensionValueModel>();
                }

                // The nested installment search model gets the value's id and the page size, also
                // when a posted model is redisplayed.
                model.ElevContractExtensionValueInstallmentsSearchModel = PrepareElevContractExtensionValueInstallmentsSearchModel(new ElevContractExtensionValueInstallmentsSearchModel(), elevContractExtensionValue);
            }

            //set default values for the new model
            if (elevContractExtensionValue == null)
            {

                // With no arguments this uses the service's default paging and filters; the values
                // come newest first, so the first match is the latest value of the extension.
                var elevContractExtensionValueLatest = await _elevContractExtensionValueService.GetAllElevContractExtensionValuesAsync();
                // A new value is pre-filled from the latest value of the same extension, so the
                // next entry carries over its tax.
                var isElevContractExtensionValueLatest = elevContractExtensionValueLatest.FirstOrDefault(c => c.ContractExtensionId == model.ContractExtensionId);

                if (isElevContractExtensionValueLatest != null)
                {
                    model.Tax = isElevContractExtensionValueLatest.Tax ?? 0;
                }
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevContractExtensionValueLocalizedModel>(async (locale, languageId) =>
                {
                    if (elevContractExtensionValue == null)
                        return;
                    locale.Name = await _localizationService.GetLocalizedAsync(elevContractExtensionValue, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevContractExtensionValue, entity => entity.Description, languageId, false, false);
                    locale.WrittenPrice = await _localizationService.GetLocalizedAsync(elevContractExtensionValue, entity => entity.WrittenPrice, languageId, false, false);
                });

            //prepare available contract extensions and corporations
            await _elevAdminModelFactory.PrepareElevContractExtensionAsync(model.AvailableElevContractExtensions = new List<SelectListItem>());
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations = new List<SelectListItem>());

            // When both the entity and the model are null, the dereference of model above throws
            // before this is reached.
            return model;
        }

        /// <summary>
        /// Prepare paged contract value installments list model
        /// </summary>
        /// <param name="searchModel">Contractext value installments search model</param>
        /// <param name="elevContractExtensionValue">contractext value</param>
        /// <returns>Contractext value installments list model</returns>
        public virtual async Task<ElevContractExtensionValueInstallmentsListModel> PrepareElevContractExtensionValueInstallmentsListModelAsync(ElevContractExtensionValueInstallmentsSearchModel searchModel,
            elev_contractextension_value elevContractExtensionValue)
        {
            // Installments belong to one extension value, so there is nothing to list without it.
            if (elevContractExtensionValue == null)
                throw new ArgumentNullException(nameof(elevContractExtensionValue));

            // All installments of the value are fetched and then paged in memory by the page and
            // page size in the search model.
            var elevContractExtensionValueInstallmentss = (await _elevContractExtensionValueInstallmentsService.GetElevContractExtensionValueInstallmentssByElevContractExtensionValueIdAsync(elevContractExtensionValue.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = new ElevContractExtensionValueInstallmentsListModel().PrepareToGrid(searchModel, elevContractExtensionValueInstallmentss, () =>
            {
                return elevContractExtensionValueInstallmentss.Select(elevContractExtensionValueInstallments =>
                {
                    // Each installment is mapped as stored, with no date conversion.
                    return elevContractExtensionValueInstallments.ToModel<ElevContractExtensionValueInstallmentsModel>();
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare contract value installments model
        /// </summary>
        /// <param name="model">Contractext value installments model</param>
        /// <param name="elevContractExtensionValue">contractext value</param>
        /// <param name="elevContractExtensionValueInstallments">Contractext value installments</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ूontract value installments model</returns>
        public virtual async Task<ElevContractExtensionValueInstallmentsModel> PrepareElevContractExtensionValueInstallmentsModelAsync(ElevContractExtensionValueInstallmentsModel model,
            elev_contractextension_value elevContractExtensionValue, elev_contractextension_value_installments elevContractExtensionValueInstallments, bool excludeProperties = false)
        {
            // With a null installment the model is used as passed in; a null model then fails at
            // the link to the value below.
            if (elevContractExtensionValueInstallments != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // As with the value form, a posted model is kept and only a first load maps
                    // from the entity.
                    model = elevContractExtensionValueInstallments.ToModel<ElevContractExtensionValueInstallmentsModel>();
                }
            }

            //link the installment to its value
            model.ElevContractExtensionValueId = elevContractExtensionValue.Id;

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevContractExtensionValueInstallmentsLocalizedModel>(async (locale, languageId) =>
                {
                    if (elevContractExtensionValueInstallments == null)
                        return;
                    locale.Name = await _localizationService.GetLocalizedAsync(elevContractExtensionValueInstallments, entity => entity.Name, languageId, false, false);
                    locale.PaymentCondition = await _localizationService.GetLocalizedAsync(elevContractExtensionValueInstallments, entity => entity.PaymentCondition, languageId, false, false);
                });

            return model;
        }
        #endregion
    }
}
