using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtContractCopyModelFactory : IElevArtContractCopyModelFactory
    {
        #region Fields

        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly IElevArtContractCopyService _elevArtContractCopyService;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        public ElevArtContractCopyModelFactory(ILocalizedModelFactory localizedModelFactory,
            IElevArtContractCopyService elevArtContractCopyService,
            ILocalizationService localizationService)
        {
            _localizedModelFactory = localizedModelFactory;
            _elevArtContractCopyService = elevArtContractCopyService;
            _localizationService = localizationService;
        }

        #endregion

        /// <summary>
        /// Prepare elev art contract copy search model
        /// </summary>
        /// <param name="searchModel">Elev art contract copy search model</param>
        /// <returns>Elev art contract copy search model</returns>
        public virtual Task<ElevArtContractCopySearchModel> PrepareElevArtContractCopySearchModelAsync(ElevArtContractCopySearchModel searchModel)
        {
            // The search model has no options of its own; only the grid page size is set.
            searchModel.SetGridPageSize();

            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Builds the edit model for one contract copy. With a null entity the passed model comes
        /// back with empty locale entries, and it may itself be null. A non-null model is never
        /// overwritten from the entity; only its locales are filled.
        /// </summary>
        public virtual async Task<ElevArtContractCopyModel> PrepareElevArtContractCopyModelAsync(ElevArtContractCopyModel model,
            elev_art_contract_copy elevArtContractCopy, bool excludeProperties = false)
        {
            if (elevArtContractCopy != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = new ElevArtContractCopyModel()
                    {
                        Id = elevArtContractCopy.Id,
                        Name = elevArtContractCopy.Name,
                        Description = elevArtContractCopy.Description,
                        Body = elevArtContractCopy.Body,
                        DefaultRecord = elevArtContractCopy.DefaultRecord ?? false
                    };
                }

                //prepare localized models
                if (!excludeProperties)
                {
                    // One locale entry per language, each holding that language's name, description
                    // and body with no fallback to the default value.
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtContractCopyLocalizedModel>(async (locale, languageId) =>
                    {
                        locale.Name = await _localizationService.GetLocalizedAsync(elevArtContractCopy, entity => entity.Name, languageId, false, false);
                        locale.Description = await _localizationService.GetLocalizedAsync(elevArtContractCopy, entity => entity.Description, languageId, false, false);
                        locale.Body = await _localizationService.GetLocalizedAsync(elevArtContractCopy, entity => entity.Body, languageId, false, false);
                    });
                }
            }
            else if (model != null && !excludeProperties)
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtContractCopyLocalizedModel>();
            return model;
        }

        /// <summary>
        /// Loads one page of contract copies, as the search model asks.
        /// </summary>
        public virtual async Task<ElevArtContractCopyListModel> PrepareElevArtContractCopyListModelAsync(ElevArtContractCopySearchModel searchModel)
        {
            var elevArtContractCopyes = await _elevArtContractCopyService.GetAllElevArtContractCopysAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = await new ElevArtContractCopyListModel().PrepareToGridAsync(searchModel, elevArtContractCopyes, () =>
            {
                //fill in model values from the entity
                return elevArtContractCopyes.SelectAwait(async elevArtContractCopy =>
                {
                    // A null model makes each row be built fresh from its entity, locales
                    // included.
                    return await PrepareElevArtContractCopyModelAsync(null, elevArtContractCopy);
                });

            });

            return model;
        }
    }
}
