using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Seo;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the ElevType model factory
    /// </summary>
    public partial class ElevTypeModelFactory : IElevTypeModelFactory
    {
        #region Fields

        private readonly IElevTypeService _elevTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevTypeModelFactory(IElevTypeService elevTypeService,
                                    ILocalizationService localizationService,
                                    ILocalizedModelFactory localizedModelFactory)
        {
            _elevTypeService = elevTypeService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Prepare ElevType search model
        /// </summary>
        /// <param name="searchModel">ElevType search model</param>
        /// <returns>ElevType search model</returns>
        public virtual Task<ElevTypeSearchModel> PrepareElevTypeSearchModelAsync(ElevTypeSearchModel searchModel)
        {

            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged ElevType list model
        /// </summary>
        /// <param name="searchModel">ElevType search model</param>
        /// <returns>ElevType list model</returns>
        public virtual async Task<ElevTypeListModel> PrepareElevTypeListModelAsync(ElevTypeSearchModel searchModel)
        {
            //get ElevTypees
            var elevTypees = await _elevTypeService.GetAllElevTypesAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevTypeListModel().PrepareToGrid(searchModel, elevTypees, () =>
            {
                return elevTypees.Select(elevType =>
                {
                    //fill in model values from the entity
                    var elevTypeModel = elevType.ToModel<ElevTypeModel>();

                    return elevTypeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevType model
        /// </summary>
        /// <param name="model">ElevType model</param>
        /// <param name="elevType">ElevType</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevType model</returns>
        public virtual async Task<ElevTypeModel> PrepareElevTypeModelAsync(ElevTypeModel model,
            elev_type elevType, bool excludeProperties = false)
        {
            Func<ElevTypeLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevType != null)
            {
                //fill in model values from the entity
                model ??= elevType.ToModel<ElevTypeModel>();

                //fill in localized values from the entity
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    // Only the stored translation for that language is read, with no fallback to
                    // the default name, so fields with no translation stay empty.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevType, entity => entity.Name, languageId, false, false);
                    locale.FullDescription = await _localizationService.GetLocalizedAsync(elevType, entity => entity.FullDescription, languageId, false, false);
                };
            }

            //prepare associated localized models
            if (!excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

        #endregion
    }
}
