/*
 * Builds the admin view models for corporations (the search form, the paged grid and the
 * create/edit form) and copies a posted form back onto the entity. The grid reuses the full
 * edit-form preparation for every row, so each row gets the customer lookup, both dropdown lists
 * and its localized values. The edit form maps the entity, adds the linked customer's label and
 * email, and fills localized name and description only when an entity is given.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Web.Framework.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the corporation model factory implementation
    /// </summary>
    public partial class ElevCorporationModelFactory : IElevCorporationModelFactory
    {
        #region Fields

        /// <summary>
        /// Resolves the corporation's linked customer by its CustomerId.
        /// </summary>
        private readonly ICustomerService _customerService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        /// <summary>
        /// Source of the paged corporation list.
        /// </summary>
        private readonly IElevCorporationService _elevCorporationService;
        /// <summary>
        /// Reads the per-language Name and FullDecription of an existing corporation.
        /// </summary>
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevCorporationModelFactory(ICustomerService customerService,
                                           IElevAdminModelFactory elevAdminModelFactory,
                                           IElevCorporationService elevCorporationService,
                                           ILocalizationService localizationService,
                                           ILocalizedModelFactory localizedModelFactory)
        {
            _customerService = customerService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevCorporationService = elevCorporationService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare corporation search model
        /// </summary>
        /// <param name="searchModel">corporation search model</param>
        /// <returns>corporation search model</returns>
        public virtual Task<ElevCorporationSearchModel> PrepareElevCorporationSearchModelAsync(ElevCorporationSearchModel searchModel)
        {
            //prepare page parameters
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged corporation list model
        /// </summary>
        /// <param name="searchModel">corporation search model</param>
        /// <returns>corporation list model</returns>
        public virtual async Task<ElevCorporationListModel> PrepareElevCorporationListModelAsync(ElevCorporationSearchModel searchModel)
        {
            //get corporationes
            var elevCorporationes = await _elevCorporationService.GetAllElevCorporationsAsync(0, searchModel.SearchElevCorporationName, searchModel.Page - 1, searchModel.PageSize);


            //prepare list model
            var model = await new ElevCorporationListModel().PrepareToGridAsync(searchModel, elevCorporationes, () =>
            {
                // Each row calls PrepareElevCorporationModelAsync with a null model, so rows are
                // mapped from the entity. For a page of 20 rows this means 20 customer lookups and
                // 20 fills of the customer and address lists.
                return elevCorporationes.SelectAwait(async elevCorporation =>
                {
                    return await PrepareElevCorporationModelAsync(null, elevCorporation, false);
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare corporation model
        /// </summary>
        /// <param name="model">corporation model</param>
        /// <param name="elevCorporation">corporation</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>corporation model</returns>
        public virtual async Task<ElevCorporationModel> PrepareElevCorporationModelAsync(ElevCorporationModel model, elev_corporation elevCorporation, bool excludeProperties = false)
        {
            // Stays null for a new corporation, so the localized models are then prepared without
            // per-language values.
            Func<ElevCorporationLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevCorporation != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A posted model is kept as is, so redisplayed input is not overwritten by
                    // stored values; the customer fields below still come from the customer record
                    // when it exists.
                    model = elevCorporation.ToModel<ElevCorporationModel>();
                }

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Passing false for both flags means no fallback to the entity's own value, so
                    // an untranslated language stays empty.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevCorporation, entity => entity.Name, languageId, false, false);
                    locale.FullDecription = await _localizationService.GetLocalizedAsync(elevCorporation, entity => entity.FullDecription, languageId, false, false);

                };

                //prepare corporation customer
                var customer = await _customerService.GetCustomerByIdAsync(elevCorporation.CustomerId);
                if (customer != null)
                {
                    // Builds the label, a colon and space, the email, then a trailing space: for
                    // an email e the result is "The following registered user: e ".
                    model.CustomerName = string.Concat("The following registered user", ": "+ customer.Email, " "  );
                    // The bare email is kept apart from that label.
                    model.CustomerEmail = string.Concat(customer.Email);


                }
            }

            //prepare representative customers and addresses
            model.AvailableCustomers = new List<SelectListItem>();
            // Both lists are created anew on every call, replacing any posted lists. The model
            // must exist here, so a call with no corporation needs a model passed in.
            await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers);
            model.AvailableAddresses = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevAddressAsync(model.AvailableAddresses);

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Copy the posted corporation model's values onto the corporation
        /// </summary>
        /// <param name="elevCorporation">Corporation</param>
        /// <param name="model">Corporation model</param>
        /// <returns>The corporation holding the posted values</returns>
        public virtual Task<elev_corporation> PopulateModelAsync(elev_corporation elevCorporation, ElevCorporationModel model)
        {
            // The nopCommerce mapper copies the model's values onto the given corporation and
            // returns it. The Task is already completed, with nothing awaited.
            return Task.FromResult(model.ToEntity(elevCorporation));
        }

        #endregion
    }
}
