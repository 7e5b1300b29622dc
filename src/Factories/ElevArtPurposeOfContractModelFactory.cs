using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using System.Linq;
using System.Threading.Tasks;
using Nop.Web.Framework.Models;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Factories;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev_art_purposeofcontract model factory implementation
    /// </summary>
    public partial class ElevArtPurposeOfContractModelFactory : IElevArtPurposeOfContractModelFactory
    {
        #region Fields

        private readonly IElevArtPurposeOfContractService _elevArtPurposeOfContractService;
        private readonly ILocalizedModelFactory _localizedModelFactory;
        private readonly ILocalizationService _localizationService;

        #endregion

        #region Ctor

        public ElevArtPurposeOfContractModelFactory(IElevArtPurposeOfContractService elevArtPurposeOfContractService,
                                                    ILocalizedModelFactory localizedModelFactory,
                                                    ILocalizationService localizationService)
        {
            _elevArtPurposeOfContractService = elevArtPurposeOfContractService;
            _localizedModelFactory = localizedModelFactory;
            _localizationService = localizationService;
        }

        #endregion

        /// <summary>
        /// Prepare elev_art_purposeofcontract search model
        /// </summary>
        /// <param name="searchModel">elev_art_purposeofcontract search model</param>
        /// <returns>elev_art_purposeofcontract search model</returns>
        public virtual Task<ElevArtPurposeOfContractSearchModel> PrepareElevArtPurposeOfContractSearchModelAsync(ElevArtPurposeOfContractSearchModel searchModel)
        {
            // Nothing to fill in for this search screen but the grid page size; the model goes back
            // wrapped in a completed task.
            searchModel.SetGridPageSize();
            return Task.FromResult(searchModel);
        }

        /// <summary>
        /// Prepare paged elev_art_purposeofcontract list model
        /// </summary>
        /// <param name="searchModel">elev_art_purposeofcontract search model</param>
        /// <returns>elev_art_purposeofcontract list model</returns>
        public virtual async Task<ElevArtPurposeOfContractListModel> PrepareElevArtPurposeOfContractListModelAsync(ElevArtPurposeOfContractSearchModel searchModel)
        {
            //get elevArtPurposeOfContractes
            var elevArtPurposeOfContractes = await _elevArtPurposeOfContractService.GetAllElevArtPurposeOfContractsAsync(pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = new ElevArtPurposeOfContractListModel().PrepareToGrid(searchModel, elevArtPurposeOfContractes, () =>
            {
                // The lambda is run by PrepareToGrid only to build the rows; every record of the
                // page returned by the service is mapped.
                return elevArtPurposeOfContractes.Select(elevArtPurposeOfContract =>
                {
                    //fill in model values from the entity
                    var elevArtPurposeOfContractModel = elevArtPurposeOfContract.ToModel<ElevArtPurposeOfContractModel>();
                    return elevArtPurposeOfContractModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elev_art_purposeofcontract model
        /// </summary>
        /// <param name="model">elev_art_purposeofcontract model</param>
        /// <param name="elevArtPurposeOfContract">elev_art_purposeofcontract</param>
        /// <param name="excludeProperties">Whether to exclude populating of model properties from the entity</param>
        /// <returns>elev_art_purposeofcontract model</returns>
        public virtual async Task<ElevArtPurposeOfContractModel> PrepareElevArtPurposeOfContractModelAsync(ElevArtPurposeOfContractModel model,
            elev_art_purposeofcontract elevArtPurposeOfContract, bool excludeProperties = false)
        {
            // With a null entity the incoming model is kept as it is; an already posted model is
            // never overwritten by the entity.
            if (elevArtPurposeOfContract != null)
            {
                //fill in model values from the entity
                model ??= elevArtPurposeOfContract.ToModel<ElevArtPurposeOfContractModel>();
            }

            // Callers must pass either a model or an entity; a new record (no entity) gets empty
            // locale entries.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevArtPurposeOfContractLocalizedModel>(async (locale, languageId) =>
                {
                    // The last two false arguments ask for no fallback to the default value, so a
                    // language with no stored name gets an empty one.
                    if (elevArtPurposeOfContract == null)
                        return;
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtPurposeOfContract, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtPurposeOfContract, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtPurposeOfContract, entity => entity.Body, languageId, false, false);
                });
            }

            return model;
        }
    }
}
