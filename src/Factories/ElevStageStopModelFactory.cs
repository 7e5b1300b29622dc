/*
 * Builds the admin view models for stage-stop records: a search model, a paged grid of stops, and
 * a single stop for editing. The list method takes one page of stops from the stop service using
 * the search filters. It then maps each stop to a row and fills in two display names: the stage
 * type name, reached through the stage detail, and the stop reason name. The edit method maps the
 * entity only when no model is passed in, then fills two select lists through the shared admin
 * model factory. The search model is passed through unchanged.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Helpers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevStageStopModelFactory: IElevStageStopModelFactory
    {
        #region Fields

        /// <summary>
        /// The admin model factory fills the edit form's select lists, and the four services supply
        /// the data and names for the grid rows.
        /// </summary>
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevStageStopService _elevStageStopService;
        private readonly IElevStageDetailService _stageDetailService;
        private readonly IElevStageTypeService _stageTypeService;
        private readonly IElevStopResonService _stopReasonService;

        #endregion

        #region Ctor

        public ElevStageStopModelFactory(IElevAdminModelFactory elevAdminModelFactory,
                                         IElevStageStopService elevStageStopService,
                                         IElevStageDetailService stageDetailService,
                                         IElevStageTypeService stageTypeService,
                                         IElevStopResonService stopReasonService)
        {
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevStageStopService = elevStageStopService;
            _stageDetailService = stageDetailService;
            _stageTypeService = stageTypeService;
            _stopReasonService = stopReasonService;
        }

        #endregion

        /// <summary>
        /// Returns the search model unchanged; the awaited completed task only gives the method an
        /// async body.
        /// </summary>
        public virtual async Task<ElevStageStopSearchModel> PrepareElevStageStopSearchModelAsync(ElevStageStopSearchModel searchModel)
        {
            await Task.CompletedTask;
            return searchModel;
        }

        /// <summary>
        /// The grid's Page is 1-based but the service takes a 0-based index, so Page 3 with
        /// PageSize 15 asks for index 2, the rows 31 to 45.
        /// </summary>
        public virtual async Task<ElevStageStopListModel> PrepareElevStageStopListModelAsync(ElevStageStopSearchModel searchModel)
        {
            if (searchModel == null)
                throw new System.ArgumentNullException(nameof(searchModel));

            // The grid source is the page of stops that match the search filters.
            var elevStageStopes = await _elevStageStopService.GetAllElevStageStopAsync(searchModel.StageDetailId, searchModel.StopReasonId,
                searchModel.CreatedOnFrom, searchModel.CreatedOnTo, searchModel.Page - 1, searchModel.PageSize);

            // PrepareToGridAsync takes its paging totals from the fetched page and builds the rows
            // with the lambda.
            var model = await new ElevStageStopListModel().PrepareToGridAsync(searchModel, elevStageStopes, () =>
            {
                // Each row costs up to three lookups. If the stage detail is missing, the type is
                // looked up by id 0, and a missing type leaves StageName null.
                return elevStageStopes.SelectAwait(async elevStageStop =>
                {
                    //fill in model values from the entity
                    var elevStageStopModel = elevStageStop.ToModel<ElevStageStopModel>();
                    // The row shows the names of the stage detail's type and of the stop reason.
                    elevStageStopModel.StageName = (await _stageTypeService.GetElevStageTypeByIdAsync((await _stageDetailService.GetElevStageDetailByIdAsync(elevStageStop.StageId))?.ElevStageTypeId ?? 0))?.Name;
                    // If the reason is missing, StopReasonName stays null and the row still
                    // renders.
                    elevStageStopModel.StopReasonName = (await _stopReasonService.GetElevStopResonByIdAsync(elevStageStop.StopReasonId))?.Name;

                    return elevStageStopModel;
                });
            });

            return model;
        }

        public virtual async Task<ElevStageStopModel> PrepareElevStageStopModelAsync(ElevStageStopModel model, elev_stage_stop elevStageStop, bool excludeProperties = false)
        {
            // With a null entity the passed model is kept and only its lists are filled.
            if (elevStageStop != null)
            {
                // A model that is already passed in, for example one posted back from the form,
                // keeps its values and is not overwritten from the entity.
                model ??= elevStageStop.ToModel<ElevStageStopModel>();
            }

            // The two lookups are loaded in full on every call (a new model needs them too), and
            // each item is keyed by its identifier as a string.
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetailNames = new List<SelectListItem>(), false);
            await _elevAdminModelFactory.PrepareElevStopResonAsync(model.AvailableStopReasons = new List<SelectListItem>(), false);

            return model;
        }
    }
}
