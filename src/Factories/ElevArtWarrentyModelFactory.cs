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
    /// Represents the elev_art_warrenty model factory implementation
    /// </summary>
    public partial class ElevArtWarrentyModelFactory : IElevArtWarrentyModelFactory
    {
        /// <summary>
        /// Prepare elev_art_warrenty search model
        /// </summary>
        /// <param name="searchModel">elev_art_warrenty search model</param>
        /// <returns>elev_art_warrenty search model</returns>
        public virtual async Task<ElevArtWarrentySearchModel> PrepareElevArtWarrentySearchModelAsync(ElevArtWarrentySearchModel searchModel)
        {
            // Nothing to fill in for this search screen; the model goes back unchanged.
            return await Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_art_warrenty list model
        /// </summary>
        /// <param name="searchModel">elev_art_warrenty search model</param>
        /// <returns>elev_art_warrenty list model</returns>
        public virtual async Task<ElevArtWarrentyListModel> PrepareElevArtWarrentyListModelAsync(ElevArtWarrentySearchModel searchModel)
        {
            //get parameters to filter results
            var active = searchModel.active;

            //get elevArtWarrentyes
            var elevArtWarrentyes = await _elevArtWarrentyService.GetAllElevArtWarrentyAsync(active);

            //prepare list model
            var model = await new ElevArtWarrentyListModel().PrepareToGridAsync(searchModel, elevArtWarrentyes, () =>
            {
                // Each row awaits the time zone conversion, hence the asynchronous select.
                return elevArtWarrentyes.SelectAwait(async elevArtWarrenty =>
                {
                    //fill in model values from the entity
                    var elevArtWarrentyModel = elevArtWarrenty.ToModel<ElevArtWarrentyModel>();
                    // The converted date is written onto the entity, not onto the row model
                    // already mapped above, so the row keeps the stored value. A missing date
                    // becomes the current moment.
                    elevArtWarrenty.updatedOn = await _dateTimeHelper.ConvertToUserTimeAsync(elevArtWarrenty.updatedOn ?? DateTime.UtcNow, DateTimeKind.Utc);
                    return elevArtWarrentyModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev_art_warrenty model
        /// </summary>
        /// <param name="model">elev_art_warrenty model</param>
        /// <param name="elevArtWarrenty">elev_art_warrenty</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_art_warrenty model</returns>
        public virtual async Task<ElevArtWarrentyModel> PrepareElevArtWarrentyModelAsync(ElevArtWarrentyModel model,
            elev_art_warrenty elevArtWarrenty, bool excludeProperties = false)
        {
            // With a null entity the incoming model is kept; a posted model is not replaced by
            // entity values.
            if (elevArtWarrenty != null)
            {
                //fill in model values from the entity
                model ??= elevArtWarrenty.ToModel<ElevArtWarrentyModel>();
            }

            // Both model and entity must not be null here, or setting Locales or reading the name
            // throws.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtWarrentyLocalizedModel>(async (locale, languageId) =>
                {
                    // No fallback to the default language value, so untranslated languages get an
                    // empty name.
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtWarrenty, entity => entity.Name, languageId, false, false);
                });
            }

            return model;
        }
    }
}
