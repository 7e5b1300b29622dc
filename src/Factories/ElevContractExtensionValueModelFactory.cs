using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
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
            searchModel.Sum = elevContractExtensionValue.Sum;
            // Only the sum and the number are copied; the installment grid reads these two values
            // from the search model to head the plan of this extension value.
            searchModel.ExtensionValueNumber = elevContractExtensionValue.ExtensionValueNumber;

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
            var elevContractExtensionValues = await _elevContractExtensionValueService.SearchContractExtensionValuesAsync(
                keywords: searchModel.SearchKeywords,
                showHidden: true,
                pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevContractExtensionValueListModel().PrepareToGrid(searchModel, elevContractExtensionValues, () =>
            {
                // The projection runs inside the callback, so rows are mapped only when the grid
                // asks for them, and only for the current page.
                return elevContractExtensionValues.Select(contractext =>
                {
                    // Dates are not converted to user time here, unlike the edit form, so list
                    // rows show the stored values.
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
                    // Stored values are UTC; the form shows them in the user's time zone, so a
                    // save path has to convert them back before storing.
                    model.ExtensionValueStartDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(elevContractExtensionValue.ExtensionValueStartDateUtc, DateTimeKind.Utc);
                    model.ExtensionValueEndtDateUtc = await _dateTimeHelper.ConvertToUserTimeAsync(elevContractExtensionValue.ExtensionValueEndtDateUtc, DateTimeKind.Utc);
                    model.ContractNumber = elevContractExtensionValue.ContractNumber;

                    model.ExtensionValueSum = elevContractExtensionValue.ExtensionValueSum;
                    model.Tax = elevContractExtensionValue.Tax;
                    model.ExtensioProductName = elevContractExtensionValue.ExtensioProductName;
                    model.ExtensioProductSpecifications = elevContractExtensionValue.ExtensioProductSpecifications;
                    model.RegistrationNumber = elevContractExtensionValue.RegistrationNumber;

                    // The nested installment search model gets its sum, number and page size only
                    // on this first-load path.
                    PrepareElevContractExtensionValueInstallmentsSearchModel(model.ElevContractExtensionValueInstallmentsSearchModel, elevContractExtensionValue);


                    model.IdTotalPageElement = elevContractExtensionValue.IdTotalPageElement;
                }

                // The latest lookup runs even when a posted model is passed in, so isLatest always
                // reflects the stored state, not the posted one.
                var latestElevContractExtensionValue = await _elevContractExtensionValueService.GetLatestExstensionValueByContractValueLinkIdAsync(elevContractExtensionValue.Id);
                model.isLatest = false;
                // A null result gives a null Id, which never equals an existing Id, so isLatest
                // stays false when no latest value is found.
                if (latestElevContractExtensionValue?.Id == elevContractExtensionValue.Id)
                {
                    model.isLatest = true;
                }
            }

            // This runs for both new and existing values; for a new value with no latest match it
            // copies whatever ContractNumber the model already has.
            model.NumberContractEl = model.ContractNumber;

            //set default values for the new model
            if (elevContractExtensionValue == null)
            {

                // With no arguments this uses the service's default paging and filters, so only
                // the rows in that first page are searched for the latest match.
                var elevContractExtensionValueLatest = await _elevContractExtensionValueService.SearchContractExtensionValuesAsync();
                // A new value is pre-filled from the value of the same extension that is flagged
                // latest, so the next entry carries over its contract data.
                var isElevContractExtensionValueLatest = elevContractExtensionValueLatest.FirstOrDefault(c => c.ElevContractExtensionId == model.ContractExtensionId && c.isLatest == true);

                if (isElevContractExtensionValueLatest != null)
                {
                    // Dates are seeded with the current UTC time and, unlike the edit path, are
                    // not converted to user time.
                    model.ExtensionValueEndtDateUtc = DateTime.UtcNow;
                    model.ExtensionValueStartDateUtc = DateTime.UtcNow;
                    // NumberContractEl is set again here because the earlier copy ran before
                    // ContractNumber was filled from the latest value.
                    model.NumberContractEl = model.ContractNumber = isElevContractExtensionValueLatest.ContractNumber;
                    model.Tax = isElevContractExtensionValueLatest.Tax;
                    model.ExtensioProductName = isElevContractExtensionValueLatest.ExtensioProductName;
                    model.ExtensioProductSpecifications = isElevContractExtensionValueLatest.ExtensioProductSpecifications;
                    model.RegistrationNumber = isElevContractExtensionValueLatest.RegistrationNumber;
                    model.IdTotalPageElement = isElevContractExtensionValueLatest.IdTotalPageElement;
                }
                else
                {
                    // Without a latest value only the dates are seeded; every other field keeps
                    // the model's defaults.
                    model.ExtensionValueEndtDateUtc = DateTime.UtcNow;
                    model.ExtensionValueStartDateUtc = DateTime.UtcNow;
                }
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevContractExtensionValueLocalizedModel>();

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
            var elevContractExtensionValueInstallmentss = (await _elevContractExtensionValueInstallmentsService.GetContractExtensionValueInstallmentsByContractExtensionValueIdAsync(elevContractExtensionValue.Id)).ToPagedList(searchModel);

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
            // the nested search model below.
            if (elevContractExtensionValueInstallments != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // As with the value form, a posted model is kept and only a first load maps
                    // from the entity.
                    model = elevContractExtensionValueInstallments.ToModel<ElevContractExtensionValueInstallmentsModel>();
                    // The interval runs from one to two months after the server's local now, not
                    // the user's time, in the server culture's short date format, e.g. "5/3/2024 -
                    // 6/3/2024" for a now of 4/3/2024.
                    model.TimeInterval = DateTime.Now.AddMonths(1).ToShortDateString() + " " + "-" + " " + DateTime.Now.AddMonths(2).ToShortDateString();

                }
            }

            //prepare nested search model
            PrepareElevContractExtensionValueInstallmentsSearchModel(model.ElevContractExtensionValueInstallmentsSearchModel, elevContractExtensionValue);

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevContractExtensionValueInstallmentsLocalizedModel>();

            return model;
        }
        #endregion
    }
}
