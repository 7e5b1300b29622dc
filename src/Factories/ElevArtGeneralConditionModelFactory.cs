using Nop.Core;
using Nop.Core.Domain.Orders;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Logging;
using Nop.Web.Framework.Models.Extensions;
using System.Linq;
using Nop.Services.Configuration;
using System;
using Nop.Core.Domain.Common;
using Nop.Services.Helpers;
using Nop.Services.Localization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtGeneralConditionModelFactory : IElevArtGeneralConditionModelFactory
    {
        #region Utilities

        /// <summary>
        /// Prepare elev art generalcondition detail search model
        /// </summary>
        /// <param name="searchModel">elev art generalcondition detail search model</param>
        /// <param name="elevArtGeneralCondition"></param>
        /// <returns>elev art generalcondition detail search model</returns>
        protected virtual ElevArtGeneralConditionDetailSearchModel PrepareElevArtGeneralConditionDetailSearchModel(
            ElevArtGeneralConditionDetailSearchModel searchModel, elev_art_generalcondition elevArtGeneralCondition)
        {
            //prepare page parameters
            searchModel.SetGridPageSize(1000);

            // Page size is fixed at 1000 before the model is returned; the entity argument is not
            // read.
            return searchModel;
        }

        #endregion

        #region Methods


        /// <summary>
        /// Derives view flags from searchModel.Id, which holds a sum of GeneralTypeExam values
        /// rather than a single one.
        /// </summary>
        public virtual Task<ElevArtGeneralConditionSearchModel> PrepareElevArtGeneralConditionSearchModelAsync(ElevArtGeneralConditionSearchModel searchModel)
        {
            searchModel.SetPopupGridPageSize();

            // True only when Id equals exactly RT + TB + all; any other combination leaves it
            // false.
            var isRtTBall = searchModel.Id == ((int)GeneralTypeExam.RT + (int)GeneralTypeExam.TB + (int)GeneralTypeExam.all);
            var isRtTBallCan = searchModel.Id == ((int)GeneralTypeExam.RT + (int)GeneralTypeExam.TB + (int)GeneralTypeExam.all + (int)GeneralTypeExam.canCome);
            var isElevBiurd = searchModel.Id == ((int)GeneralTypeExam.BiurdElev);

            searchModel.IsRtTBall = isRtTBall;
            searchModel.IsBiurd = isElevBiurd;

            var defaultType = (int)GeneralTypeExam.all;

            // "All" is offered for the three combined codes and for the plain "all" value.
            searchModel.IsAvailableAll = isRtTBall || isRtTBallCan ||isElevBiurd || searchModel.Id == defaultType;
            
            return Task.FromResult(searchModel);
        }
        
        /// <summary>
        /// Prepare paged elevArtGeneralCondition list model
        /// </summary>
        /// <param name="searchModel">ElevArtGeneralCondition search model</param>
        /// <returns>ElevArtGeneralCondition list model</returns>
        public virtual async Task<ElevArtGeneralConditionListModel> PrepareElevArtGeneralConditionListModelAsync(ElevArtGeneralConditionSearchModel searchModel)
        {
            // The combination tests here differ from the search-model factory: "come" is all +
            // canCome without RT and TB.
            var isRtTBall = searchModel.Id == ((int)GeneralTypeExam.RT + (int)GeneralTypeExam.TB + (int)GeneralTypeExam.all);
            var isRtTBallCome = searchModel.Id == ((int)GeneralTypeExam.all + (int)GeneralTypeExam.canCome);


            //get ElevArtGeneralConditions
            var elevArtGeneralConditions = await _elevArtGeneralConditionService.GetAllElevArtGeneralConditionAsync(
                takerNumber: searchModel.TakerNumber,
                takerName: searchModel.TakerName,
                typeExam: searchModel.Id,
                status: searchModel.TakePlaceStatusId,
                takerDateFrom: searchModel.TakerDateFrom,
                takerDateTo: searchModel.TakerDateTo,
                typeBody: (TypeBody)searchModel.TypeBody,
                typeExamDefVal: isRtTBallCome,
                noTypeExam: isRtTBall, 
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare grid model
            var model = new ElevArtGeneralConditionListModel().PrepareToGrid(searchModel, elevArtGeneralConditions, () =>
            {
                //fill in model values from the entity
                return elevArtGeneralConditions.Select(elevArtGeneralCondition =>
                {
                    // When the status is NotAssert, presence, reason and the two explanations are
                    // blanked, and the score is left unrounded.
                    var notAssert = (TakePlaceStatus)elevArtGeneralCondition.Status == TakePlaceStatus.NotAssert;
                    return new ElevArtGeneralConditionModel()
                    {
                        Id = elevArtGeneralCondition.Id,
                        TakerNumber = elevArtGeneralCondition.TakerNumber,
                        TakerName = elevArtGeneralCondition.TakerName,
                        TakerLandscape = elevArtGeneralCondition.TakerLandscape + $" (כיתה {elevArtGeneralCondition.TakerClassroom})" ,
                        TakerDate = elevArtGeneralCondition.TakerDate,
                        TypeExam = elevArtGeneralCondition.TypeExam,
                        TypeExamName = ((TypeExam)elevArtGeneralCondition.TypeExam).ToNameString(),
                        Status = elevArtGeneralCondition.Status,
                        StatusName = ((TakePlaceStatus)elevArtGeneralCondition.Status).ToNameString(),
                        TakerTitleExam = elevArtGeneralCondition.TakerTitle,
                        TakerFileAttach = elevArtGeneralCondition.TakerFileAttach,
                        TakerUnit = elevArtGeneralCondition.TakerUnit,
                        TakerResidenceAppointment = elevArtGeneralCondition.ResidenceAppointment,
                        TakerResidenceAppointmentInvite = elevArtGeneralCondition.TakerResidenceAppointmentInvite,
                        TakerResidenceAppointmentRequest = elevArtGeneralCondition.TakerResidenceAppointmentRequest,
                        Classroom = elevArtGeneralCondition.TakerClassroom.ToUpper(),
                        Presence = notAssert == false ? ((Presence)elevArtGeneralCondition.Presence).ToNameString() : "",
                        StudyFrom = elevArtGeneralCondition.TakerStuyFrom,
                        StudyTo = elevArtGeneralCondition.TakerStuyTo,
                        StudyHoursWeek= elevArtGeneralCondition.TakerStuyHoursPerWeek,
                        StudyHoursComplete = elevArtGeneralCondition.TakerStuyHoursComplete,
                       
                        DurationPractice = elevArtGeneralCondition.DurationPractice,
                        CourseScore = notAssert == false ? Math.Round((double)elevArtGeneralCondition.CourseScore, 1) : elevArtGeneralCondition.CourseScore,
                        Reason = notAssert == false ? ((Reason)elevArtGeneralCondition.Reason).ToNameString() : "",
                        TakerActivityAddress = elevArtGeneralCondition.TakerResidenceAppointmentPlace,
                        TakerResidencePlace = elevArtGeneralCondition.ResidenceAppointmentPlace,

                        ExamBy = ((ExamBy)elevArtGeneralCondition.ExamBy).ToNameString(),
                        Vocational = elevArtGeneralCondition.Vocational,
                        City = elevArtGeneralCondition.City,
                        AxceptabilityDate = elevArtGeneralCondition.AxceptabilityDate != null && elevArtGeneralCondition.AxceptabilityDate != new DateTime() ?
                         string.Format("{0}-{1} בשעה ", elevArtGeneralCondition.AxceptabilityDate, "") 
                         + elevArtGeneralCondition.AxceptabilityTime : "" ,
                        StudyYears = elevArtGeneralCondition.StudyYears,

                        PriorEducationExperienceExplain = notAssert == false ? elevArtGeneralCondition.PriorEducationExperienceExplain : "",
                        AdministratibeExplain = notAssert == false ? elevArtGeneralCondition.AdministratibeExplain : "",
                        OpenRemarks =  elevArtGeneralCondition.OpenRemarks,
                    };
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevArtGeneralCondition model
        /// </summary>
        /// <param name="model">ElevArtGeneralCondition model</param>
        /// <param name="elevArtGeneralCondition">ElevArtGeneralCondition</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtGeneralCondition model</returns>
        public virtual async Task<ElevArtGeneralConditionModel> PrepareElevArtGeneralConditionModelAsync(ElevArtGeneralConditionModel model, elev_art_generalcondition elevArtGeneralCondition, bool excludeProperties = false)
        {
            // The configuration stays null when no entity is given.
            Func<ElevArtGeneralConditionLocalizedModel, int, Task> localizedModelConfiguration = null;

            // With a null entity, the model is returned unchanged, possibly null, and locales are
            // not set.
            if (elevArtGeneralCondition != null)
            {
                //fill in model values from the entity
                model ??= new ElevArtGeneralConditionModel
                {
                    Id = elevArtGeneralCondition.Id,
                    TakerNumber = elevArtGeneralCondition.TakerNumber,
                    TakerName = elevArtGeneralCondition.TakerName,
                    TakerLandscape = elevArtGeneralCondition.TakerLandscape,
                    TakerDate = elevArtGeneralCondition.TakerDate,
                    TypeExam = elevArtGeneralCondition.TypeExam,
                    TypeExamName = ((TypeExam)elevArtGeneralCondition.TypeExam).ToNameString(),
                    Status = elevArtGeneralCondition.Status,
                    StatusRt = elevArtGeneralCondition.StatusRt,
                    StatusTb = elevArtGeneralCondition.StatusTb,
                    StatusName = ((TakePlaceStatus)elevArtGeneralCondition.Status).ToNameString(),
                    FileId = elevArtGeneralCondition.FileId,
                    EvaluatorNo = elevArtGeneralCondition.EvaluatorNo,
                    CommitedTime = elevArtGeneralCondition.CommitedTime,
                    WorkSeriesPassed = elevArtGeneralCondition.WorkSeriesPassed,
                    PriorEducationExperience = elevArtGeneralCondition.PriorEducationExperience,
                    Administratibe = elevArtGeneralCondition.Administratibe,
                    ForFaceAppointment = elevArtGeneralCondition.ForFaceAppointment,
                    ForFaceAppointmentHours = elevArtGeneralCondition.ForFaceAppointmentHours,
                    AxceptabilityDate = elevArtGeneralCondition.AxceptabilityDate,
                    AxceptabilityTime = elevArtGeneralCondition.AxceptabilityTime,
                    NewStudyStuyFrom = elevArtGeneralCondition.NewStudyStuyFrom,
                    NewStudyStuyTo = elevArtGeneralCondition.NewStudyStuyTo,
                    AxceptabilityForStudyCommitted = elevArtGeneralCondition.AxceptabilityForStudyCommitted,
                    AxceptabilityStudyUnits = elevArtGeneralCondition.AxceptabilityStudyUnits,
                    TakerTitle = elevArtGeneralCondition.TakerTitle,
                    TakerFileAttach = elevArtGeneralCondition.TakerFileAttach,
                    TakerUnit = elevArtGeneralCondition.TakerUnit,
                    TakerResidenceAppointment = elevArtGeneralCondition.ResidenceAppointment,
                    TakerResidenceAppointmentInvite = elevArtGeneralCondition.TakerResidenceAppointmentInvite,
                    TakerResidenceAppointmentRequest = elevArtGeneralCondition.TakerResidenceAppointmentRequest
                };

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.TakerName = await _localizationService.GetLocalizedAsync(elevArtGeneralCondition, entity => entity.TakerName, languageId, false, false);
                };

                //set localized models
                if (!excludeProperties)
                {
                    // Only TakerName is localized; passing false, false returns the stored value
                    // for that language with no fallback.
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
                }
            }


            return model;
        }

        /// <summary>
        /// Loads every detail row and pages it in memory; the entity argument does not filter the
        /// rows.
        /// </summary>
        public virtual async Task<ElevArtGeneralConditionDetailListModel> PrepareElevArtGeneralConditionDetailListModelAsync(ElevArtGeneralConditionDetailSearchModel searchModel, elev_art_generalcondition elevArtGeneralCondition)
        {
            //get ElevArtGeneralConditionDetails
            var elevArtGeneralConditionDetails = (await _elevArtGeneralConditionService.GetAllElevArtGeneralConditionDetailAsync()).ToPagedList(searchModel);

            //prepare grid model
            var model = new ElevArtGeneralConditionDetailListModel().PrepareToGrid(searchModel, elevArtGeneralConditionDetails, () =>
            {
                //fill in model values from the entity
                return elevArtGeneralConditionDetails.Select(elevArtGeneralConditionDetail =>
                {
                    return new ElevArtGeneralConditionDetailModel
                    {
                        Id = elevArtGeneralConditionDetail.Id,
                        Name = elevArtGeneralConditionDetail.Name,
                        Value = elevArtGeneralConditionDetail.Value,
                        TypeCurrentCheckId = elevArtGeneralConditionDetail.TypeCurrentCheckId,
                        ElevArtGeneralConditionGuid = elevArtGeneralConditionDetail.ElevArtGeneralConditionGuid
                    };
                });
            });

            return model;
        }

        /// <summary>
        /// Prepare ElevArtGeneralConditionDetail model
        /// </summary>
        /// <param name="model">ElevArtGeneralConditionDetail model</param>
        /// <param name="elevArtGeneralCondition">elev_art_generalcondition</param>
        /// <param name="elevArtGeneralConditionDetail">ElevArtGeneralConditionDetail</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>ElevArtGeneralConditionDetail model</returns>
        public virtual async Task<ElevArtGeneralConditionDetailModel> PrepareElevArtGeneralConditionDetailModelAsync(ElevArtGeneralConditionDetailModel model
            , elev_art_generalcondition elevArtGeneralCondition, elev_art_general_condition_detail elevArtGeneralConditionDetail, bool excludeProperties = false)
        {
            // Unlike the general-condition method, locales are set even when the detail entity is
            // null. In that case the configuration is null, and a null model would throw.
            Func<ElevArtGeneralConditionDetailLocalizedModel, int, Task> localizedModelConfiguration = null;

            if (elevArtGeneralConditionDetail != null)
            {
                //fill in model values from the entity
                model ??= new ElevArtGeneralConditionDetailModel
                {
                    Id = elevArtGeneralConditionDetail.Id,
                    Name = elevArtGeneralConditionDetail.Name,
                    Value = elevArtGeneralConditionDetail.Value,
                    TypeCurrentCheckId = elevArtGeneralConditionDetail.TypeCurrentCheckId,
                    ElevArtGeneralConditionGuid = elevArtGeneralConditionDetail.ElevArtGeneralConditionGuid
                };

                //define localized model configuration action
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.Name = await _localizationService.GetLocalizedAsync(elevArtGeneralConditionDetail, entity => entity.Name, languageId, false, false);
                };
            }

            //set localized models
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);
            }

            return model;
        }
        #endregion
    }
}
