/*
 * Prepares the admin models for opening articles: a search model that only gets the grid page
 * size, one grid page of list rows mapped from the service's paged query, and an edit model with
 * per-language Name, Description and Body. The list method converts the grid's 1-based page number
 * into the service's 0-based page index. The edit method maps from the entity only when no model
 * is passed in, so a posted form keeps its values, and it reads translations only for an existing
 * entity.
 */
using Nop.Core;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev art opening model factory implementation
    /// </summary>
    public partial class ElevArtOpeningModelFactory : IElevArtOpeningModelFactory
    {
        #region Fields

        private readonly IElevArtOpeningService _elevArtOpeningService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevArtOpeningModelFactory(IElevArtOpeningService elevArtOpeningService,
                                          ILocalizationService localizationService,
                                          ILocalizedModelFactory localizedModelFactory)
        {
            _elevArtOpeningService = elevArtOpeningService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Only the page size is set here, with no filter lists to load, so nothing is awaited and
        /// the model is returned as an already finished task.
        /// </summary>
        public virtual Task<ElevArtOpeningSearchModel> PrepareElevArtOpeningSearchModelAsync(ElevArtOpeningSearchModel searchModel)
        {
            /*default state*/
            searchModel.SetGridPageSize();
            return Task.FromResult(searchModel);
        }


        /// <summary>
        /// Page is 1-based and pageIndex is 0-based, so Page 3 with PageSize 10 requests index 2.
        /// No filter arguments are passed to the service.
        /// </summary>
        public virtual async Task<ElevArtOpeningListModel> PrepareElevArtOpeningListModelAsync(ElevArtOpeningSearchModel searchModel)
        {

            //get elev art opening
            var elevArtOpeninges = await _elevArtOpeningService.GetAllElevArtOpeningsAsync(
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevArtOpeningListModel().PrepareToGrid(searchModel, elevArtOpeninges, () =>
            {
                //fill in model values from the entity
                return elevArtOpeninges.Select(elevArtOpening => elevArtOpening.ToModel<ElevArtOpeningModel>());
            });

            return model;
        }

        /// <summary>
        /// When elevArtOpening is null, the caller must pass a non-null model, because Locales is
        /// set on it directly. excludeProperties is not read.
        /// </summary>
        public virtual async Task<ElevArtOpeningModel> PrepareElevArtOpeningModelAsync(ElevArtOpeningModel model,
            elev_art_opening elevArtOpening, bool excludeProperties = false)
        {
            // Stays null for a new entity, so the locale entries are created without values.
            Func<ElevArtOpeningLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevArtOpening != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // Mapping runs only when no model came in; a posted-back model is left as it
                    // is.
                    model = elevArtOpening.ToModel<ElevArtOpeningModel>();
                }

                //prepare localized models
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Reads the per-language Name, Description and Body without falling back to the
                    // default value, so languages with no translation stay empty.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtOpening, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtOpening, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtOpening, entity => entity.Body, languageId, false, false);
                };
            }

            // Builds the per-language entries and runs the configuration on each one when it is
            // set.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

    }
}
