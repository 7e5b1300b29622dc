using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Services.Logging;
using Nop.Services.Stores;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Web.Framework.Models;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_bank model factory implementation
    /// </summary>
    public partial class ElevBankModelFactory : IElevBankModelFactory
    {
        #region Fields

        private readonly IElevBankService _elevBankService;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevBankModelFactory(IElevBankService elevBankService,
            IElevCorporationService elevCorporationService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory)
        {
            _elevBankService = elevBankService;
            _elevCorporationService = elevCorporationService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Prepare elev_bank search model
        /// </summary>
        /// <param name="searchModel">elev_bank search model</param>
        /// <returns>elev_bank search model</returns>
        public virtual Task<ElevBankSearchModel> PrepareElevBankSearchModelAsync(ElevBankSearchModel searchModel)
        {
            // Nothing to fill in for this search screen; the model goes back unchanged.
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_bank list model
        /// </summary>
        /// <param name="searchModel">elev_bank search model</param>
        /// <returns>elev_bank list model</returns>
        public virtual async Task<ElevBankListModel> PrepareElevBankListModelAsync(ElevBankSearchModel searchModel)
        {

            //get elevBankes
            var elevBankes = await _elevBankService.GetAllElevBanksAsync();

            //prepare list model
            var model = await new ElevBankListModel().PrepareToGridAsync(searchModel, elevBankes, () =>
            {
                // One corporation lookup per bank row, so a page of rows makes that many service
                // calls.
                return elevBankes.SelectAwait(async elevBank =>
                {
                    //fill in model values from the entity
                    var elevBankModel = elevBank.ToModel<ElevBankModel>();
                    var corporation = await _elevCorporationService.GetElevCorporationByIdAsync(elevBank.CorporateId);
                    // The row shows the name of the corporation that was found.
                    elevBankModel.CorporateName = corporation?.Name;

                    return elevBankModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev_bank model
        /// </summary>
        /// <param name="model">elev_bank model</param>
        /// <param name="elevBank">elev_bank</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_bank model</returns>
        public virtual async Task<ElevBankModel> PrepareElevBankModelAsync(ElevBankModel model,
            elev_bank elevBank, bool excludeProperties = false)
        {
            // With a null entity the incoming model is kept; a posted model is not replaced by
            // entity values.
            if (elevBank != null)
            {
                //fill in model values from the entity
                model ??= elevBank.ToModel<ElevBankModel>();
            }

            // The model must not be null here; a new bank (no entity) gets empty locale entries.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevBankLocalizedModel>(async (locale, languageId) =>
                {
                    // No fallback to the default language value, so untranslated languages get an
                    // empty name.
                    if (elevBank != null)
                        locale.Name = await _localizationService.GetLocalizedAsync(elevBank, entity => entity.Name, languageId, false, false);
                });
            }

            model.AvailableCorporates = (await _elevCorporationService.GetAllElevCorporationsAsync())
                .Select(corporation => new SelectListItem(corporation.Name, corporation.Id.ToString())).ToList();

            return model;
        }
    }
}
