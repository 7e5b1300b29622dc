using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Web.Framework.Models;
using Nop.Data;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_art_supply model factory implementation
    /// </summary>
    public partial class ElevArtSupplyModelFactory : IElevArtSupplyModelFactory
    {
        /// <summary>
        /// Prepare elev_art_supply search model
        /// </summary>
        /// <param name="searchModel">elev_art_supply search model</param>
        /// <returns>elev_art_supply search model</returns>
        public virtual async Task<ElevArtSupplySearchModel> PrepareElevArtSupplySearchModelAsync(ElevArtSupplySearchModel searchModel)
        {
            // Nothing to fill in for this search screen; awaiting an already completed task just
            // returns the model.
            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_art_supply list model
        /// </summary>
        /// <param name="searchModel">elev_art_supply search model</param>
        /// <returns>elev_art_supply list model</returns>
        public virtual async Task<ElevArtSupplyListModel> PrepareElevArtSupplyListModelAsync(ElevArtSupplySearchModel searchModel)
        {
            //get parameters to filter results
            var active = searchModel.active;

            //get elevArtSupplyes
            var elevArtSupplyes = await _elevArtSupplyService.GetAllElevArtSupplyAsync(active);

            //prepare list model
            var model = await new ElevArtSupplyListModel().PrepareToGridAsync(searchModel, elevArtSupplyes, () =>
            {
                // Rows are mapped one by one with awaits inside, since each date needs the user's
                // time zone.
                return elevArtSupplyes.SelectAwait(async elevArtSupply =>
                {
                    //fill in model values from the entity
                    var elevArtSupplyModel = elevArtSupply.ToModel<ElevArtSupplyModel>();
                    // A missing creation date is shown as the current moment rather than blank;
                    // the converted value is stored as text in the user's format.
                    elevArtSupplyModel.createdon = (await _dateTimeHelper.ConvertToUserTimeAsync(elevArtSupply.createdon ?? DateTime.UtcNow, DateTimeKind.Utc)).ToString();
                    return elevArtSupplyModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev_art_supply model
        /// </summary>
        /// <param name="model">elev_art_supply model</param>
        /// <param name="elevArtSupply">elev_art_supply</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_art_supply model</returns>
        public virtual async Task<ElevArtSupplyModel> PrepareElevArtSupplyModelAsync(ElevArtSupplyModel model,
            elev_art_supply elevArtSupply, bool excludeProperties = false)
        {
            // With a null entity the incoming model is kept; a posted model is not replaced by
            // entity values.
            if (elevArtSupply != null)
            {
                //fill in model values from the entity
                model ??= elevArtSupply.ToModel<ElevArtSupplyModel>();
            }

            // Both model and entity must not be null here, or setting Locales or reading the name
            // throws.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtSupplyLocalizedModel>(async (locale, languageId) =>
                {
                    // No fallback to the default language value, so untranslated languages get an
                    // empty name.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtSupply, entity => entity.Name, languageId, false, false);
                });
            }

            return model;
        }
    }
}
