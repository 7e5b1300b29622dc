/*
 * Builds the admin-side models for elev finishings: a search model with grid paging, a grid list
 * of all finishings matching a name filter, and a single edit model with per-language values. The
 * list method maps each entity through the single-model method, passing a null model so every row
 * is built fresh from its entity. The single-model method also turns the entity's pipe-separated
 * Input into a short display string.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Mvc;
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Media;
using Nop.Plugin.FenriNia.Eevator;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;
using Nop.Services;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev finishing model factory implementation
    /// </summary>
    public partial class ElevFinishingModelFactory : IElevFinishingModelFactory
    {
        #region Fields

        private readonly IElevFinishingService elevFinishingService;
        private readonly ILocalizationService localizationService;
        private readonly ILocalizedModelFactory localizedModelFactory;

        #endregion

        #region Ctor

        /// <summary>
        /// The three services are supplied by dependency injection and kept for the factory's
        /// lifetime.
        /// </summary>
        public ElevFinishingModelFactory(IElevFinishingService elevFinishingService,
                                         ILocalizationService localizationService,
                                         ILocalizedModelFactory localizedModelFactory)
        {
            this.elevFinishingService = elevFinishingService;
            this.localizationService = localizationService;
            this.localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        #region Elev finishing

        /// <summary>
        /// Prepare elev finishing search model
        /// </summary>
        /// <param name="searchModel">Elev finishing search model</param>
        /// <returns>Elev finishing search model</returns>
        public virtual Task<ElevFinishingSearchModel> PrepareElevFinishingSearchModelAsync(ElevFinishingSearchModel searchModel)
        {
            ArgumentNullException.ThrowIfNull(searchModel);

            //prepare page parameters
            searchModel.SetGridPageSize();

            // Nothing here is awaited, so the prepared model is wrapped in a completed task.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev finishing list model
        /// </summary>
        /// <param name="searchModel">Elev finishing search model</param>
        /// <returns>Elev finishing list model</returns>
        public virtual async Task<ElevFinishingListModel> PrepareElevFinishingListModelAsync(ElevFinishingSearchModel searchModel)
        {
            // Every finishing matching the name filter is fetched at once; PrepareToGrid then
            // pages the collection using the search model's page settings.
            ArgumentNullException.ThrowIfNull(searchModel);

            //get elev finishings
            var elevFinishings = await elevFinishingService.GetAllElevFinishingsAsync(
                searchModel.SearchElevFinishingName);

            //prepare list model
            var model = new ElevFinishingListModel().PrepareToGrid(searchModel,
                elevFinishings, () => elevFinishings.Select(productElevFinishing =>
                        PrepareElevFinishingModelAsync(null, productElevFinishing).Result)
                );

            return model;
        }

        /// <summary>
        /// Prepare elev finishing model
        /// </summary>
        /// <param name="model">Elev finishing model</param>
        /// <param name="elevFinishing">Elev finishing</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev finishing model</returns>
        public virtual async Task<ElevFinishingModel> PrepareElevFinishingModelAsync(ElevFinishingModel model,
            elev_finishing elevFinishing, bool excludeProperties = false)
        {
            // Stays null when no entity is given, so locale entries are created without any
            // per-language values filled in.
            Func<ElevFinishingLocalizedModel, int, Task> localizedModelConfiguration = null;

            // An entity-backed call keeps a model the caller passed in, such as posted form data,
            // but FormattedInput is always recomputed from the entity.
            if (elevFinishing != null)
            {
                //fill in model values from the entity
                model ??= new ElevFinishingModel
                {
                    Id = elevFinishing.Id,
                    Name = elevFinishing.Name,
                    FullDescription = elevFinishing.FullDescription,
                    Input = elevFinishing.Input,
                    Price = elevFinishing.Price,
                };

                model.FormattedInput = FormattedInput(elevFinishing.Input);

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false arguments stop fallback to the entity's own value, so a
                    // language with no stored translation gets an empty field.
                    locale.Name = await localizationService.GetLocalizedAsync(elevFinishing, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await localizationService.GetLocalizedAsync(elevFinishing, entity => entity.FullDescription, languageId, false, false);
                };
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Input must not be null because Split is called on it directly.
        /// </summary>
        private string FormattedInput(string sInput)
        {
            string[] options = sInput.Split('|');
            // Only the first two options are shown. For example, "Red|Blue|Green" gives "Select:
            // Red,Blue...", and "Red|Blue" also ends with "...".
            if (options.Length > 1)
            {
                return "Select: " + options[0] + "," + options[1] + "...";
            }
            else
            {
                // With no pipe the whole string comes back unchanged, so "Red" stays "Red" and an
                // empty Input stays empty.
                return options[0];
            }

        }
        #endregion

        #endregion
    }
}
