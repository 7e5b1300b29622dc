using System.Linq;
using System.Threading.Tasks;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Helpers;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevStageStopModelFactory: IElevStageStopModelFactory
    {
        /// <summary>
        /// Returns the incoming model unchanged, with nothing filled in; a null model is passed
        /// straight back.
        /// </summary>
        public virtual async Task<ElevStageStopSearchModel> PrepareElevStageStopSearchModelAsync(ElevStageStopSearchModel searchModel)
        {
            await Task.CompletedTask;
            return searchModel;
        }

        public virtual async Task<ElevStageStopListModel> PrepareElevStageStopListModelAsync(ElevStageStopSearchModel searchModel)
        {
            if (searchModel == null)
                throw new System.ArgumentNullException(nameof(searchModel));

            // The grid source is an empty page with page size 1, so the list model always has zero
            // rows and a total of 0.
            var elevStageStopes = new PagedList<elev_stage_stop>(new System.Collections.Generic.List<elev_stage_stop>(), 0, 1);

            var model = await new ElevStageStopListModel().PrepareToGridAsync(searchModel, elevStageStopes, () =>
            {
                return elevStageStopes.SelectAwait(async elevStageStop =>
                {
                    //fill in model values from the entity
                    var elevStageStopModel = elevStageStop.ToModel<ElevStageStopModel>();
                    // StartTime is treated as UTC and shifted into the current user's time zone
                    // before being shown.
                    elevStageStopModel.StartTimeString = await _dateTimeHelper.ConvertToUserTimeAsync(elevStageStop.StartTime, System.DateTimeKind.Utc);

                    return elevStageStopModel;
                });
            });

            return model;
        }

        public virtual async Task<ElevStageStopModel> PrepareElevStageStopModelAsync(ElevStageStopModel model, elev_stage_stop elevStageStop, bool excludeProperties = false)
        {
            // With a null entity nothing is filled in, and the passed model is returned as is,
            // even when it is null.
            if (elevStageStop != null)
            {
                model ??= elevStageStop.ToModel<ElevStageStopModel>();

                // The three lookups are loaded in full on every call, and each item is keyed by
                // its identifier as a string.
                model.ElevStageDetailName = _elevAdminModelFactory.GetSelectListItem(await _stageDetailService.GetAllStageDetailsAsync(), m => m.Name, i => i.ElevStageDetailId.ToString());
                model.ElevStageTypeName = _elevAdminModelFactory.GetSelectListItem(await _stageTypeService.GetAllStageTypesAsync(), m => m.Name, i => i.ElevStageTypeId.ToString());
                model.ElevStopReasonName = _elevAdminModelFactory.GetSelectListItem(await _stopReasonService.GetAllStopReasonsAsync(), m => m.Name, i => i.ElevStopReasonId.ToString());
            }

            return model;
        }
    }
}
