/*
 * Builds the admin models for introduction records. The search model only gets the popup grid page
 * size. The list method asks the service for one page of records and maps each to a grid row. The
 * edit-model method maps an entity, unless the caller supplies a model, and fills per-language
 * Name, Description and Body through the localized model factory. Unlike the installation factory,
 * no search filters are passed to the service.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System.Linq;
using Nop.Services.Configuration;
using System;
using Nop.Core.Domain.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using System.Threading.Tasks;
using Nop.Web.Framework.Factories;


namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtIntroDuctionModelFactory : IElevArtIntroDuctionModelFactory
    {
        #region Fields

        /// <summary>
        /// Source of the paged introduction records.
        /// </summary>
        private readonly IElevArtIntroDuctionService _elevArtIntroDuctionService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        /// <summary>
        /// Each injected service is kept unchanged in a readonly field.
        /// </summary>
        public ElevArtIntroDuctionModelFactory(IElevArtIntroDuctionService elevArtIntroDuctionService,
                                               ILocalizationService localizationService,
                                               ILocalizedModelFactory localizedModelFactory)
        {
            _elevArtIntroDuctionService = elevArtIntroDuctionService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare elev art introduction search model
        /// </summary>
        /// <param name="searchModel">elev art introduction search model</param>
        /// <returns>elev art introduction search model</returns>
        public virtual Task<ElevArtIntroDuctionSearchModel> PrepareElevArtIntroDuctionSearchModelAsync(ElevArtIntroDuctionSearchModel searchModel)
        {
            // Applies the platform's page-size preset for popup grids. No filter options need
            // loading, so nothing is awaited.
            searchModel.SetPopupGridPageSize();

            // Task.FromResult hands back an already completed task that carries the same model
            // instance.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged ElevArtIntroDuction list model
        /// </summary>
        /// <param name="searchModel">ElevArtIntroDuction search model</param>
        /// <returns>ElevArtIntroDuction list model</returns>
        public virtual async Task<ElevArtIntroDuctionListModel> PrepareElevArtIntroDuctionListModelAsync(ElevArtIntroDuctionSearchModel searchModel)
        {
            //get ElevArtIntroDuctiones
            var elevArtIntroDuctiones = await _elevArtIntroDuctionService.GetAllElevArtIntroDuctionsAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new ElevArtIntroDuctionListModel().PrepareToGrid(searchModel, elevArtIntroDuctiones, () =>
            {
                //fill in model values from the entity
                return elevArtIntroDuctiones.Select(elevArtIntroDuction =>
                {
                    //fill in model values from the entity
                    var elevArtIntroDuctionModel = elevArtIntroDuction.ToModel<ElevArtIntroDuctionModel>();

                    // Rows are mapped only when the grid helper invokes this callback, after the
                    // service has already limited them to one page.
                    return elevArtIntroDuctionModel;
                });
            });

            // The grid's Page is one-based, so Page 1 reads service page index 0 and Page 2 with
            // PageSize 10 reads rows 11 to 20.
            return model;
        }


        /// <summary>
        /// Prepare ElevArtIntroDuction model
        /// </summary>
        /// <param name="model">ElevArtIntroDuction model</param>
        /// <param name="elevArtIntroDuction">ElevArtIntroDuction</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtIntroDuction model</returns>
        public virtual async Task<ElevArtIntroDuctionModel> PrepareElevArtIntroDuctionModelAsync(ElevArtIntroDuctionModel model, elev_art_introduction elevArtIntroDuction, bool excludeProperties = false)
        {
            // Stays null without an entity, so the locale entries are then created with no values
            // filled in.
            Func<ElevArtIntroDuctionLocalizedModel, int, Task> localizedModelConfiguration = null;

            // When the caller passes a model, the entity is not mapped onto it again, and only
            // locales are added below.
            if (elevArtIntroDuction != null)
            {
                //fill in model values from the entity
                model ??= elevArtIntroDuction.ToModel<ElevArtIntroDuctionModel>();

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // The two false flags give no fallback to a default value and no check for two
                    // published languages, so each locale shows only what is stored for that
                    // language.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtIntroDuction, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtIntroDuction, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtIntroDuction, entity => entity.Body, languageId, false, false);
                };
            }

            //set localized models
            if (!excludeProperties)
            {
                // Runs with or without an entity unless excludeProperties is true, in which case
                // Locales keeps whatever the model already held.
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }

        #endregion
    }
}
