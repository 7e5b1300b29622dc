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
    /// Represents the elev art preparation work model factory implementation
    /// </summary>
    public partial class ElevArtPreparationWorkModelFactory : IElevArtPreparationWorkModelFactory
    {
        #region Fields

        private readonly IElevArtPreparationWorkDetailService _elevArtPreparationWorkDetailService;
        private readonly IElevArtPreparationWorkService _elevArtPreparationWorkService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevArtPreparationWorkModelFactory(IElevArtPreparationWorkDetailService elevArtPreparationWorkDetailService,
                                                  IElevArtPreparationWorkService elevArtPreparationWorkService,
                                                  ILocalizationService localizationService,
                                                  ILocalizedModelFactory localizedModelFactory)
        {
            _elevArtPreparationWorkDetailService = elevArtPreparationWorkDetailService;
            _elevArtPreparationWorkService = elevArtPreparationWorkService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Prepare elev art preparation work detail search model
        /// </summary>
        /// <param name="searchModel">Elev art preparation work detail search model</param>
        /// <param name="elevArtPreparationWork">Elev art preparation work</param>
        /// <returns>Elev art preparation work detail search model</returns>
        protected virtual ElevArtPreparationWorkDetailSearchModel PrepareElevArtPreparationWorkDetailSearchModel(ElevArtPreparationWorkDetailSearchModel searchModel,
            elev_art_preparationwork elevArtPreparationWork)
        {
            //prepare parameters
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Both arguments are required, because the detail grid is scoped to this preparation
            // work's Id.
            if (elevArtPreparationWork == null)
                throw new ArgumentNullException(nameof(elevArtPreparationWork));

            //prepare page parameters
            searchModel.ElevArtPreparationWorkId = elevArtPreparationWork.Id;
            // The page size must be set after the owner id so the grid requests detail rows for
            // this work.
            searchModel.SetGridPageSize();

            return searchModel;
        }
        /// <summary>
        /// Prepare elev art preparation work search model
        /// </summary>
        /// <param name="searchModel">Elev art preparation work search model</param>
        /// <returns>Elev art preparation work search model</returns>
        public virtual Task<ElevArtPreparationWorkSearchModel> PrepareElevArtPreparationWorkSearchModelAsync(ElevArtPreparationWorkSearchModel searchModel)
        {
            /*default state*/
            searchModel.SetGridPageSize();
            // No filters are prepared for this search model, only the grid page size.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev art preparation work list model
        /// </summary>
        /// <param name="searchModel">Elev art preparation work search model</param>
        /// <returns>Elev art preparation work list model</returns>
        public virtual async Task<ElevArtPreparationWorkListModel> PrepareElevArtPreparationWorkListModelAsync(ElevArtPreparationWorkSearchModel searchModel)
        {
            //get elev art preparation work
            var elevArtPreparationWorks = await _elevArtPreparationWorkService.GetAllElevArtPreparationWorksAsync(
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevArtPreparationWorkListModel().PrepareToGrid(searchModel, elevArtPreparationWorks, () =>
            {
                //fill in model values from the entity
                return elevArtPreparationWorks.Select(elevArtPreparationWork => elevArtPreparationWork.ToModel<ElevArtPreparationWorkModel>());
            });

            return model;
        }

        /// <summary>
        /// Prepare Elev art preparation work model
        /// </summary>
        /// <param name="model">Elev art preparation work model</param>
        /// <param name="elevArtPreparationWork">Elev art preparation work</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>Elev art preparation work model</returns>
        public virtual async Task<ElevArtPreparationWorkModel> PrepareElevArtPreparationWorkModelAsync(ElevArtPreparationWorkModel model,
            elev_art_preparationwork elevArtPreparationWork, bool excludeProperties = false)
        {
            // Stays null for a new item, so the locale entries for the form are created empty.
            Func<ElevArtPreparationWorkLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevArtPreparationWork != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // The entity is mapped into the model only when no model was posted back, so a
                    // posted-back model keeps the user's input.
                    model = elevArtPreparationWork.ToModel<ElevArtPreparationWorkModel>();
                }

                // The detail grid of the edit page asks for this work's lines.
                model.ElevArtPreparationWorkDetailSearchModel = PrepareElevArtPreparationWorkDetailSearchModel(new ElevArtPreparationWorkDetailSearchModel(), elevArtPreparationWork);


                //prepare localized models
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Reads only the translation stored for this language, with no fallback to the
                    // default values.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtPreparationWork, entity => entity.Name,
                        languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtPreparationWork, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtPreparationWork, entity => entity.Body, languageId, false, false);
                };
            }

            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        /// <summary>
        /// Loads every detail row of the given work that is not retired, then pages them in memory
        /// with searchModel. elevArtPreparationWork must not be null.
        /// </summary>
        public virtual async Task<ElevArtPreparationWorkDetailListModel> PrepareElevArtPreparationWorkDetailListModelAsync(ElevArtPreparationWorkDetailSearchModel searchModel, elev_art_preparationwork elevArtPreparationWork)
        {
            //get elev art preparation work detail
            var elevArtPreparationWorkDetails = (await _elevArtPreparationWorkDetailService.GetElevArtPreparationWorkDetailsByElevArtPreparationWorkIdAsync(elevArtPreparationWork.Id))
                .Where(elevArtPreparationWorkDetail => elevArtPreparationWorkDetail.IsActive).ToList().ToPagedList(searchModel);

            //prepare list model
            var model = new ElevArtPreparationWorkDetailListModel().PrepareToGrid(searchModel, elevArtPreparationWorkDetails, () =>
            {
                //fill in model values from the entity
                return elevArtPreparationWorkDetails.Select(elevArtPreparationWorkDetail => elevArtPreparationWorkDetail.ToModel<ElevArtPreparationWorkDetailModel>());
            });

            return model;
        }

        /// <summary>
        /// For a new detail row, elevArtPreparationWorkDetail is null and model must be non-null.
        /// The parent's name is only copied when the detail exists.
        /// </summary>
        public virtual async Task<ElevArtPreparationWorkDetailModel> PrepareElevArtPreparationWorkDetailModelAsync(ElevArtPreparationWorkDetailModel model,
            elev_art_preparationwork elevArtPreparationWork, elev_art_preparationwork_detail elevArtPreparationWorkDetail, bool excludeProperties = false)
        {
            Func<ElevArtPreparationWorkDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevArtPreparationWorkDetail != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = elevArtPreparationWorkDetail.ToModel<ElevArtPreparationWorkDetailModel>();
                }
                // The parent name is set even when a posted-back model is reused, because it is
                // not part of the posted form.
                model.ElevArtPreparationWorkName = elevArtPreparationWork.Name;

                //prepare localized models
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.PreprationWork = await _localizationService.GetLocalizedAsync(elevArtPreparationWorkDetail, entity => entity.PreprationWork,
                        languageId, false, false);
                };
            }
            //set default values for the new model
            if (elevArtPreparationWorkDetail == null)
            {
                // A new detail row belongs to the given work.
                model.ElevArtPreparationWorkId = elevArtPreparationWork.Id;
            }

            // Per-language values are filled only when a detail row exists. Otherwise the
            // locale entries are created empty.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

    }
}
