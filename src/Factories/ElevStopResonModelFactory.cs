using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Localization;
using Nop.Web.Framework.Factories;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev stop reson model factory implementation
    /// </summary>
    public partial class ElevStopResonModelFactory : IElevStopResonModelFactory
    {
        #region Fields

        private readonly IElevStopResonService _elevStopResonService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevStopResonModelFactory(IElevStopResonService elevStopResonService,
                                         ILocalizationService localizationService,
                                         ILocalizedModelFactory localizedModelFactory)
        {
            _elevStopResonService = elevStopResonService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods
        /// <summary>
        /// Prepare elev stop reson search model
        /// </summary>
        /// <param name="searchModel">Elev stop reson search model</param>
        /// <returns>Elev stop reson search model</returns>
        public virtual Task<ElevStopResonSearchModel> PrepareElevStopResonSearchModelAsync(ElevStopResonSearchModel searchModel)
        {
            //prepare page parameters
            searchModel.SetGridPageSize();

            // Nothing here awaits, so an already completed task is returned.
            return Task.FromResult(searchModel);
        }
        /// <summary>
        /// The grid page is 1-based, while the service expects a 0-based page index.
        /// </summary>
        public virtual async Task<ElevStopResonListModel> PrepareElevStopResonListModelAsync(ElevStopResonSearchModel searchModel)
        {
            //get elev stop resones
            var elevStopResones = await _elevStopResonService.GetAllElevStopResonsAsync(pageIndex: searchModel.Page - 1,
                pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new ElevStopResonListModel().PrepareToGrid(searchModel, elevStopResones, () =>
            {
                // The projection is deferred and runs when the grid enumerates it, once per row on
                // the current page.
                return elevStopResones.Select(elevStopReson =>
                {
                    //fill in model values from the entity
                    var elevStopResonModel = elevStopReson.ToModel<ElevStopResonModel>();

                    return elevStopResonModel;
                });
            });

            return model;
        }
        /// <summary>
        /// Prepare elev stop reson model
        /// </summary>
        /// <param name="model">Elev stop reson model</param>
        /// <param name="elevStopReson">Elev stop reson</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>ElevStopReson model</returns>
        public virtual async Task<ElevStopResonModel> PrepareElevStopResonModelAsync(ElevStopResonModel model, elev_stop_reason elevStopReson,
            bool excludeProperties = false)
        {

            if (elevStopReson != null)
            {
                //fill in model values from the entity
                model ??= elevStopReson.ToModel<ElevStopResonModel>();
            }

            //prepare localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevStopResonLocalizedModel>(async (locale, languageId) =>
                {
                    // A new reason has no entity, so its localized names stay empty for every
                    // language. Names are read per language without falling back to the default.
                    if (elevStopReson == null)
                        return;
                    locale.Name = await _localizationService.GetLocalizedAsync(elevStopReson, entity => entity.Name, languageId, false, false);
                    locale.FullDesription = await _localizationService.GetLocalizedAsync(elevStopReson, entity => entity.FullDesription, languageId, false, false);
                });

            return model;
        }
        #endregion
    }
}
