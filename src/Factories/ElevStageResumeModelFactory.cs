/*
 * Builds the admin models for stage resume entries: the search model, the paged grid list and the
 * single-entry model used by forms. The list method converts the user's date filter from the
 * current time zone to UTC, loads one page of entries, then builds each row through the
 * single-entry method. That method copies entity values, resolves display names through the stage
 * detail, stage type and resume reason services, and refills both dropdown lists on every call.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Services.Customers;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using Nop.Services.Security;
using Nop.Web.Framework.Models.Extensions;
using System;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevStageResume model factory implementation
    /// </summary>
    public partial class ElevStageResumeModelFactory : IElevStageResumeModelFactory
    {
        #region Fields

        /// <summary>
        /// Used only by the list method, to turn the dates a user typed in their own time zone into
        /// the UTC bounds passed to the resume service.
        /// </summary>
        private readonly IDateTimeHelper _dateTimeHelper;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevResumeReasonService _elevResumeReasonService;
        /// <summary>
        /// Needed for the stage name: an entry's StageId is looked up as a stage detail, and that
        /// detail's stage type supplies the name.
        /// </summary>
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageResumeService _elevStageResumeService;
        private readonly IElevStageTypeService _elevStageTypeService;

        #endregion

        #region Ctor

        public ElevStageResumeModelFactory(IDateTimeHelper dateTimeHelper,
                                           IElevAdminModelFactory elevAdminModelFactory,
                                           IElevResumeReasonService elevResumeReasonService,
                                           IElevStageDetailService elevStageDetailService,
                                           IElevStageResumeService elevStageResumeService,
                                           IElevStageTypeService elevStageTypeService)
        {
            _dateTimeHelper = dateTimeHelper;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevResumeReasonService = elevResumeReasonService;
            _elevStageDetailService = elevStageDetailService;
            _elevStageResumeService = elevStageResumeService;
            _elevStageTypeService = elevStageTypeService;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Prepare elevStageResume search model
        /// </summary>
        /// <param name="searchModel">elevStageResume search model</param>
        /// <returns>elevStageResume search model</returns>
        public virtual async Task<ElevStageResumeSearchModel> PrepareElevStageResumeSearchModelAsync(ElevStageResumeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));

            // Both filter ids are reset to 0 each time the search page is prepared, so any values
            // already on the incoming model are overwritten.
            searchModel.StageDetailId = 0;
            searchModel.ResumeReasonId = 0;

            return searchModel;
        }

        /// <summary>
        /// Prepare paged elevStageResume list model
        /// </summary>
        /// <param name="searchModel">elevStageResume search model</param>
        /// <returns>elevStageResume list model</returns>
        public virtual async Task<ElevStageResumeListModel> PrepareElevStageResumeListModelAsync(ElevStageResumeSearchModel searchModel)
        {
            if (searchModel == null)
                throw new ArgumentNullException(nameof(searchModel));


            // The time zone is fetched for each bound that has a value, so an unset bound costs no
            // lookup and stays null.
            DateTime? createdFromValue = searchModel.CreatedOnFrom.HasValue
                ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync())
                : null;

            // AddDays(1) moves the upper bound a full day later. A To value of midnight on one
            // local day becomes, after conversion, the UTC instant for midnight of the next day,
            // so entries made during the chosen day fall inside the range.
            DateTime? createdToValue = searchModel.CreatedOnTo.HasValue
                ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedOnTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1)
                : null;

            //get elevStageResumees
            var elevStageResumees = await _elevStageResumeService.GetAllElevStageResumeAsync(
                    pageIndex: searchModel.Page - 1,
                    pageSize: searchModel.PageSize,
                    createdFromUtc: createdFromValue,
                    createdToUtc: createdToValue
                );

            //prepare list model
            var model = await new ElevStageResumeListModel().PrepareToGridAsync(searchModel, elevStageResumees, () =>
            {
                // Each row is built with a null model, so every row takes its values from the
                // entity and runs two or three name lookups of its own.
                return elevStageResumees.SelectAwait(async elevStageResume =>
                {
                    //fill in model values from the entity
                   var elevStageResumeModel = await PrepareElevStageResumeModelAsync(null, elevStageResume);

                    return elevStageResumeModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare elevStageResume model
        /// </summary>
        /// <param name="model">elevStageResume model</param>
        /// <param name="elevStageResume">elevStageResume</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>elevStageResume model</returns>
        public virtual async Task<ElevStageResumeModel> PrepareElevStageResumeModelAsync(ElevStageResumeModel model,
            elev_stage_resume elevStageResume, bool excludeProperties = false)
        {

            // When the caller passes a model, as on a redisplayed form, the entity values are not
            // copied; only the dropdown lists below are refreshed. To find the stage name, StageId
            // is looked up as a stage detail. If no detail is found, id 0 goes to the stage type
            // lookup, and a missing type leaves StageName null. When elevStageResume is null, the
            // caller must supply a model, because its date is set directly.
            if (elevStageResume != null)
            {
                //fill in model values from the entity
                
                model ??= new ElevStageResumeModel
                {
                    Id = elevStageResume.Id,
                    StageId = elevStageResume.StageId,
                    StageName = (await _elevStageTypeService.GetElevStageTypeByIdAsync((await _elevStageDetailService.GetElevStageDetailByIdAsync(elevStageResume.StageId))?.ElevStageTypeId ?? 0))?.Name,
                    ResumeReasonId = elevStageResume.ResumeReasonId,
                    ResumeReasonName = (await _elevResumeReasonService.GetElevResumeReasonByIdAsync(elevStageResume.ResumeReasonId))?.Name,
                    ResumeDateUtc = elevStageResume.ResumeDateUtc,
                };
            }

            //set default values for the new model
            if (elevStageResume == null)
            {
                // A new entry defaults to the current time unless a date was posted.
                model.ResumeDateUtc ??= DateTime.UtcNow;
            }

            // The dropdown lists are prepared on every call so that they work on redisplayed
            // forms too.
            await _elevAdminModelFactory.PrepareElevStageDetailAsync(model.AvailableStageDetailNames = new List<SelectListItem>(), false);
            // The reason list, like the stage detail list, is built with the same false flag, so
            // it has no extra empty option.
            await _elevAdminModelFactory.PrepareElevResumeResonAsync(model.AvailableResumeReasons = new List<SelectListItem>(), false);

            return model;
        }

        #endregion





    }
}
