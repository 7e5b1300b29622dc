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

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevStageResume model factory implementation
    /// </summary>
    public partial class ElevStageResumeModelFactory : IElevStageResumeModelFactory
    {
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

            // Both ids are reset to 0 so that the search starts without a selected stage or
            // summary.
            searchModel.ElevlStageId = 0;
            searchModel.ElevlStageResumeId = 0;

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


            // The user enters dates in their own time zone. They are converted to UTC here to
            // match the CreatedOnUtc values the service filters on.
            DateTime? createdFromValue = searchModel.CreatedFrom.HasValue
                ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedFrom.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync())
                : null;

            // One day is added so the "to" date includes the whole chosen day. For example, a To
            // date of the 5th becomes midnight UTC-converted on the 6th.
            DateTime? createdToValue = searchModel.CreatedTo.HasValue
                ? _dateTimeHelper.ConvertToUtcTime(searchModel.CreatedTo.Value, await _dateTimeHelper.GetCurrentTimeZoneAsync()).AddDays(1)
                : null;

            //get elevStageResumees
            var elevStageResumees = await _elevStageResumeService.GetAllElevStageResumesAsync(
                    pageIndex: searchModel.Page - 1,
                    pageSize: searchModel.PageSize,
                    createdFromUtc: createdFromValue,
                    createdToUtc: createdToValue
                );

            //prepare list model
            var model = await new ElevStageResumeListModel().PrepareToGridAsync(searchModel, elevStageResumees, () =>
            {
                // Every row goes through the full edit-model preparation, including the dropdown
                // and search-model setup.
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

            // The entity fills the model only if the caller passed none, so posted values take
            // precedence.
            if (elevStageResume != null)
            {
                //fill in model values from the entity
                
                model ??= new ElevStageResumeModel
                {
                    Id = elevStageResume.Id,
                    ClicId = elevStageResume.ClicId,
                    StageDate = elevStageResume.StageDate,
                    Elev = (await _elevGenElevatorService.GetElevatorByIdAsync(elevStageResume.ElevId))?.ElevId,
                    CurrAddressId = elevStageResume.CurrAddressId,
                    CurrAdress = (await _addressService.GetAddressByIdAsync(elevStageResume.CurrAddressId))?.FormatAddress(true, false, ", "),
                    BuildingType = elevStageResume.BuildingType,
                    Confirmed = elevStageResume.Confirmed,
                    ConfirmedById = elevStageResume.ConfirmedById,
                    DiagnosticContractNoId = elevStageResume.DiagnosticContractNoId,
                    DiagnosticContractNo = (await _elevContractService.GetElevContractByIdAsync(elevStageResume.DiagnosticContractNoId))?.Name,
                    DiagnosticContractDate = elevStageResume.DiagnosticContractDate,
                    DiagnosticContractYear = elevStageResume.DiagnosticContractYear,
                    TechPassportYear = elevStageResume.TechPassportYear,
                    BuildingAmortisation = elevStageResume.BuildingAmortisation,
                    TrunkAmortisation = elevStageResume.TrunkAmortisation,
                    NumberDocDiagnosticReport = elevStageResume.NumberDocDiagnosticReport,
                    DiagnosticReportDate = elevStageResume.DiagnosticReportDate,
                    IsExpertise = elevStageResume.IsExpertise,
                    IsExpertiseAmortisation = elevStageResume.IsExpertiseAmortisation,
                    IsDisconnectElectr = elevStageResume.IsDisconnectElectr,
                    IsUsed = elevStageResume.IsUsed,
                    ElevatorUsageType = (await _elevAdminService.GetElevatorUsageTypeByIdAsync(elevStageResume.ElevatorUsageTypeId))?.Name,
                    ElevatorUsageTypeId = elevStageResume.ElevatorUsageTypeId,
                    FactoryNum = elevStageResume.FactoryNum,
                    ManufactureDate  = elevStageResume.ManufactureDate,
                    Factory = elevStageResume.Factory,
                    InventoryNo = (await _elevGenElevatorService.GetElevatorByIdAsync(elevStageResume.ElevId))?.InventNum,
                    ObjectNum = elevStageResume.ObjectNum,
                    CabinCapacity = elevStageResume.CabinCapacity,
                    Objectname = (await _elevGenElevatorService.GetElevatorByIdAsync(elevStageResume.ElevId))?.ObjectName,
                    BuildingPassportNo = (await _elevGenElevatorService.GetElevatorByIdAsync(elevStageResume.ElevId))?.BuildingPassportNo,
                    Manufacturer = (await _cabinTypeService.GetCabinTypeByIdAsync(elevStageResume.CabinTypeId))?.Name,
                    ManufactureYear = (await _manufacturerService.GetManufacturerByIdAsync(elevStageResume.ManufacturerId))?.Name,
                    Customer = (await _customerService.GetCustomerByIdAsync(elevStageResume.StageCustomerId))?.Email,
                    CustomerName = (await _customerService.GetCustomerByIdAsync(elevStageResume.StageCustomerId))?.Username,
                    CreateDate = elevStageResume.CreatedOnUtc,
                    CreatedById = elevStageResume.CreatedById,
                    CreatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStageResume.CreatedById))?.UserName,
                    UpdateDate = elevStageResume.UpdatedOnUtc,
                    UpdatedById = elevStageResume.UpdatedById,
                    UpdatedBy = (await _elevAdminService.GetManagerByIdAsync(elevStageResume.UpdatedById))?.UserName,
                };
            }

            //set default values for the new model
            if (elevStageResume == null)
            {
                // A new summary defaults to the server's local time and the current year as text.
                model.StageDate = DateTime.Now;
                model.ManufactureYear = DateTime.Today.Year.ToString();
            }

            // These two status texts are always set from fixed type ids, whether the model is new
            // or existing, and they overwrite any posted values.
            model.ElevStatusChange = (await _elevStageTypeService.GetElevStageTypeByIdAsync(2))?.Name;
            model.StageStatusChange = (await _elevStageTypeService.GetElevStageTypeByIdAsync(1))?.Name;

            // The nested search models are prepared on every call so that their popups and grids
            // work on redisplayed forms too.
            await _elevAdminModelFactory.PrepareElevatorUsageTypeSearchModelAsync(model.AddElevatorUsageTypeSearchModel);
            await _elevGenModelFactory.PrepareElevSearchModelAsync(model.ElevSearchModel);
            await _elevGenModelFactory.PrepareElevContractSearchModelAsync(model.DiagnosticContractNoSearchModel);
            // The contract type must be set before the next call, because that call prepares the
            // contract type data using this model.
            model.DiagnosticContractNoSearchModel.StageType = "Диагностика";
            await _elevAdminModelFactory.PrepareContractTypeSearchModelAsync(model.DiagnosticContractNoSearchModel);

            return model;
        }

        #endregion





    }
}
