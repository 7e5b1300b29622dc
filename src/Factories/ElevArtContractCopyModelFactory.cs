using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Helpers;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtContractCopyModelFactory : IElevArtContractCopyModelFactory
    {
        /// <summary>
        /// Builds the edit model for one contract copy. With a null entity the passed model comes
        /// back unchanged, and it may itself be null. A non-null model is never overwritten from
        /// the entity; only its locales are filled.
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
                        ArtContractHId = elevArtContractCopy.ArtContractHId,                        
                        HCopyFileName = elevArtContractCopy.HCopyFileName,                        
                        DataModifiedDate = elevArtContractCopy.DataModifiedDate,
                        DataModifiedUserId = elevArtContractCopy.DataModifiedUserId,
                        DataStatus = elevArtContractCopy.DataStatus
                    };
                }

                //prepare localized models
                if (!excludeProperties)
                {
                    // One locale entry per language, each holding that language's file name with
                    // no fallback to the default value.
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(async (locale, languageId) =>
                    {
                        locale.HCopyFileName = await _localizationService.GetLocalizedAsync(elevArtContractCopy, entity => entity.HCopyFileName, languageId, false, false);
                    });
                }
            }
            return model;
        }

        /// <summary>
        /// Loads every contract copy, and the grid helper pages the result with the search model.
        /// </summary>
        public virtual async Task<ElevArtContractCopyListModel> PrepareElevArtContractCopyListModelAsync(ElevArtContractCopySearchModel searchModel)
        {
            var elevArtContractCopyes = await _elevArtContractCpyService.GetAllAsync();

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
