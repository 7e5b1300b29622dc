using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Caching;
using Nop.Core.Domain.Catalog;
using Nop.Core.Domain.Customers;
using Nop.Core.Domain.Tax;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Services.Tax;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Areas.Admin.Models.Common;
using Nop.Web.Areas.Admin.Models.Customers;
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
    /// Represents the elev art maintenance model factory implementation
    /// </summary>
    public partial class ElevArtMaintenanceModelFactory : IElevArtMaintenanceModelFactory
    {
        #region Fields

        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevArtMaintenanceService _elevArtMaintenanceService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevArtMaintenanceModelFactory(IDateTimeHelper dateTimeHelper,
                                              IElevArtMaintenanceService elevArtMaintenanceService,
                                              ILocalizationService localizationService,
                                              ILocalizedModelFactory localizedModelFactory)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevArtMaintenanceService = elevArtMaintenanceService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        /// <summary>
        /// Fills the finished-state dropdown (1 finished, 2 not finished), then sets the grid page
        /// size. The list gets a "0" entry for the empty choice.
        /// </summary>
        public virtual async Task<ElevArtMaintenanceSearchModel> PrepareElevArtMaintenanceSearchModelAsync(ElevArtMaintenanceSearchModel searchModel)
        {
           var  type = new[] { new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.ElevArtMaintenanceFinished"), "1"),
                new SelectListItem(await _localizationService.GetResourceAsync("Plugins.FenriNia.Eevator.Admin.NotFinished"), "2") }.ToList();
            // "0" stands for all states and is preselected. It is added last.
            type.Add(new SelectListItem(await _localizationService.GetResourceAsync("Admin.Common.All"), "0", true));
            searchModel.AvailableElevArtMaintenanceFinishedOptions = type;



            /*default state*/
            searchModel.SetGridPageSize();
            return searchModel;
        }


        /// <summary>
        /// Builds one grid page of maintenance articles, filtered by the start-date range, finished
        /// state and search text taken from the search model.
        /// </summary>
        public virtual async Task<ElevArtMaintenanceListModel> PrepareElevArtMaintenanceListModelAsync(ElevArtMaintenanceSearchModel searchModel)
        {
            DateTime? StartTime = null;
            DateTime? EndTime = null;

            var timeZone = await _dateTimeHelper.GetCurrentTimeZoneAsync();
            // Either bound may be left empty. Both are shifted from the current user's time zone
            // to UTC before they are passed on; the end bound takes in its whole day.
            if (searchModel.CreatedOnFrom.HasValue)
                StartTime = _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, timeZone);
            if (searchModel.CreatedOnTo.HasValue)
                EndTime = _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, timeZone).AddDays(1);

            //get parameters to filter results
            var status = searchModel.SearchElevArtMaintenanceFinishedId == 0 ? (bool?)null : searchModel.SearchElevArtMaintenanceFinishedId == 1;

            //get elev art maintenance
            var elevArtMaintenancees = await _elevArtMaintenanceService.GetAllElevArtMaintenancesAsync(StartTime, EndTime, searchModel.SearchText, status,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new ElevArtMaintenanceListModel().PrepareToGridAsync(searchModel, elevArtMaintenancees, () =>
            {
                //fill in model values from the entity
                return elevArtMaintenancees.SelectAwait(async elevArtMaintenance =>
                {
                    var elevArtMaintenanceModel = elevArtMaintenance.ToModel<ElevArtMaintenanceModel>();
                    return elevArtMaintenanceModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Builds the edit model for a maintenance article, or defaults for a new one when the
        /// entity is null. In that case the caller must supply a non-null model.
        /// </summary>
        public virtual async Task<ElevArtMaintenanceModel> PrepareElevArtMaintenanceModelAsync(ElevArtMaintenanceModel model,
            elev_art_maintenance elevArtMaintenance, bool excludeProperties = false)
        {
            Func<ElevArtMaintenanceLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevArtMaintenance != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    // A posted-back model keeps its own values.
                    model = elevArtMaintenance.ToModel<ElevArtMaintenanceModel>();
                }

                //prepare localized models
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtMaintenance, entity => entity.Name, languageId, false, false);
                    locale.Description = await _localizationService.GetLocalizedAsync(elevArtMaintenance, entity => entity.Description, languageId, false, false);
                    locale.Body = await _localizationService.GetLocalizedAsync(elevArtMaintenance, entity => entity.Body, languageId, false, false);
                };
            }

            // When there is no entity, the configuration is null, so locale entries are created
            // without entity values.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

    }
}
