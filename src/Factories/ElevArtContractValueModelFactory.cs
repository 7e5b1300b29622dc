using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Services.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Web.Framework.Models.Extensions;
using shortid;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial class ElevArtContractValueModelFactory : IElevArtContractValueModelFactory
    {
        /// <summary>
        /// Same contract as the copy factory: a null entity returns the given model, and an
        /// existing model keeps its own field values.
        /// </summary>
        public virtual async Task<ElevArtContractValueModel> PrepareElevArtContractValueModelAsync(ElevArtContractValueModel model,
            elev_art_contract_value elevArtContractValue, bool excludeProperties = false)
        {
            if (elevArtContractValue != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = new ElevArtContractValueModel()
                    {
                        Id = elevArtContractValue.Id,
                        ArtContractHId = elevArtContractValue.ArtContractHId,
                        HValueDate = elevArtContractValue.HValueDate,
                        HApplayDate = elevArtContractValue.HApplayDate,
                        HDescription = elevArtContractValue.HDescription,                        
                        DataModifiedDate = elevArtContractValue.DataModifiedDate,
                        DataModifiedUserId = elevArtContractValue.DataModifiedUserId,
                        DataStatus = elevArtContractValue.DataStatus
                    };
                }

                //prepare localized models
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(async (locale, languageId) =>
                    {
                        // The two false flags turn off the default-value fallback, so a language
                        // with no translation gets an empty or null description.
                        locale.HDescription = await _localizationService.GetLocalizedAsync(elevArtContractValue, entity => entity.HDescription, languageId, false, false);
                    });
                }
            }

            return model;
        }

        /// <summary>
        /// Builds one detail line. With a detail entity, the fields and parent descriptions come
        /// from the database. Without one, the parent value entity only adds parent and unit text
        /// to a model the caller already made, for example a new line being created.
        /// </summary>
        public virtual async Task<ElevArtContractValueDetailModel> PrepareElevArtContractValueDetailModelAsync(ElevArtContractValueDetailModel model,
            elev_art_contract_value elevArtContractValue, elev_art_contract_value_detail elevArtContractValueDetail, bool excludeProperties = false)
        {
            if (elevArtContractValueDetail != null)
            {
                //fill in model values from the entity
                if (model == null)
                {
                    model = new ElevArtContractValueDetailModel()
                    {
                        Id = elevArtContractValueDetail.Id,
                        ArtContractValueId = elevArtContractValueDetail.ArtContractValueId,
                        UnitId = elevArtContractValueDetail.UnitId,                        
                        HValueDate = elevArtContractValueDetail.HValueDate,
                        HApplayDate = elevArtContractValueDetail.HApplayDate,
                        HDescription = elevArtContractValueDetail.HDescription,
                        HValue = elevArtContractValueDetail.HValue,
                        HValueMinDate = elevArtContractValueDetail.HValueMinDate,
                        HValueMaxDate = elevArtContractValueDetail.HValueMaxDate,
                        HValueMin = elevArtContractValueDetail.HValueMin,
                        HValueMax = elevArtContractValueDetail.HValueMax,
                        HValueUnit = elevArtContractValueDetail.HValueUnit,
                        DataModifiedDate = elevArtContractValueDetail.DataModifiedDate,
                        DataModifiedUserId = elevArtContractValueDetail.DataModifiedUserId,
                        DataStatus = elevArtContractValueDetail.DataStatus
                    };

                    // The parent links are looked up only when the model is built here. A model
                    // passed in keeps whatever parent text it already has.
                    var artContractValue = await _elevArtContractValueService.GetById(elevArtContractValueDetail.ArtContractValueId);
                    if (artContractValue != null)
                    {
                        model.ArtContractValueHDescription = artContractValue.HDescription;
                        model.ArtContractId = artContractValue.ArtContractHId;

                        var artContractH = await _elevArtContract2HService.GetById(artContractValue.ArtContractHId);
                        if (artContractH != null)
                        {
                            model.ArtContractDescription = artContractH.HName;
                            model.OrderId = artContractH.OrderHId;
                        }
                    }
                }

                // Zero means no stage was found, and the terminal lookup below is skipped.
                int stageTypeTmId = 0;
                // UnitId is looked up as a stage id, so the unit description and building both
                // come from the stage.
                var stage = await _elevStageService.GetById(elevArtContractValueDetail.UnitId);
                if (stage != null)
                {
                    model.ArtContractValueUnitDescription = stage.HDescription;
                    model.BuildingHId = stage.BuildingHId;
                    stageTypeTmId = stage.StageTypeTmId;

                    var building = await _elevBuildingService.GetById(stage.BuildingHId);
                    if (building != null)
                        model.BuildingHDescription = building.HDescription;
                }

                // Built after the stage lookup so the unit name is the stage description. When no
                // stage is found, the name is whatever the model already held.
                UnitTypeModel unitTypeModel = new() { Id = model.UnitId, Name = model.ArtContractValueUnitDescription };
                model.UnitType = unitTypeModel;

                // The VAT description goes into the Address property of the VAT model.
                VatRateModel vatRateModel = new() { Id = elevArtContractValueDetail.VatRateId, Address = elevArtContractValueDetail.VatRateDesc, VatRate = elevArtContractValueDetail.VatRate };
                model.VatRateTypes = vatRateModel;

                if (stageTypeTmId > 0)
                {
                    var elevTerminal = await _elevTerminalService.GetByTmId(stageTypeTmId);
                    if (elevTerminal != null)
                        model.StageTypeDescription = elevTerminal.HDescription;
                }

                //prepare localized models
                if (!excludeProperties)
                {
                    model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(async (locale, languageId) =>
                    {
                        locale.HDescription = await _localizationService.GetLocalizedAsync(elevArtContractValueDetail, entity => entity.HDescription, languageId, false, false);
                    });
                }
            }
            else
            {
                // A null model with a null detail falls through and is returned as null.
                if (model != null)
                {
                    if (elevArtContractValue != null)
                    {
                        model.ArtContractValueHDescription = elevArtContractValue.HDescription;
                        model.ArtContractId = elevArtContractValue.ArtContractHId;

                        var artContractH = await _elevArtContract2HService.GetById(elevArtContractValue.ArtContractHId);
                        if (artContractH != null)
                        {
                            model.ArtContractDescription = artContractH.HName;
                            model.OrderId = artContractH.OrderHId;
                        }
                    }

                    // This branch never sets the stage type or the building description, only the
                    // unit text and the building id.
                    var stage = await _elevStageService.GetById(model.UnitId);
                    if (stage != null)
                    {
                        model.ArtContractValueUnitDescription = stage.HDescription;
                        model.BuildingHId = stage.BuildingHId;
                    }
                }
            }

            return model;
        }

        /// <summary>
        /// Returns the search model unchanged; nothing is prepared here.
        /// </summary>
        public virtual Task<ElevArtContractValueSearchModel> PrepareElevArtContractValueSearchModelAsync(ElevArtContractValueSearchModel searchModel)
        {
            return Task.FromResult(searchModel);
        }

        public virtual async Task<ElevArtContractValueDetailSearchModel> PrepareElevArtContractValueDetailSearchModelAsync(ElevArtContractValueDetailSearchModel searchModel)
        {
            return searchModel;
        }

        public virtual async Task<ElevArtContractValueListModel> PrepareElevArtContractValueListModelAsync(ElevArtContractValueSearchModel searchModel)
        {
            var elevArtContractValues = await _elevArtContractValueService.GetAllAsync();

            //prepare grid model
            var model = await new ElevArtContractValueListModel().PrepareToGridAsync(searchModel, elevArtContractValues, () =>
            {
                //fill in model values from the entity
                return elevArtContractValues.SelectAwait(async elevArtContractValue =>
                {
                    return await PrepareElevArtContractValueModelAsync(null, elevArtContractValue);
                });

            });

            return model;
        }

        /// <summary>
        /// The detail list is paged with the search model before the grid helper runs. Every row
        /// shares the one parent value passed in.
        /// </summary>
        public virtual async Task<ElevArtContractValueDetailListModel> PrepareElevArtContractValueDetailListModelAsync(ElevArtContractValueDetailSearchModel searchModel, elev_art_contract_value elevArtContractValue)
        {
            var elevArtContractValueDetails = (await _elevArtContractValueDetailService.GetAllByArtContractValueHId(elevArtContractValue.Id)).ToPagedList(searchModel);

            //prepare grid model
            var model = await new ElevArtContractValueDetailListModel().PrepareToGridAsync(searchModel, elevArtContractValueDetails, () =>
            {
                //fill in model values from the entity
                return elevArtContractValueDetails.SelectAwait(async elevArtContractValueDetail =>
                {
                    return await PrepareElevArtContractValueDetailModelAsync(null, elevArtContractValue, elevArtContractValueDetail);                    
                });

            });

            return model;
        }
        /// <summary>
        /// Expands each detail line into one row per calendar month between its min and max dates.
        /// The rows are built in memory and never saved, so every generated row has Id 0.
        /// </summary>
        public virtual async Task<ElevArtContractValueDetailListModel> PrepareElevArtContractValueDetailPaymentsListModelAsync(ElevArtContractValueDetailSearchModel searchModel)
        {
            var elevContractValueDetails = await _elevArtContractValueDetailService.GetAllAsync(filterEntity: e => e.ArtContractValueId == searchModel.ArtContractValueId);

            // The service locator is used because no date-time helper is injected into this
            // factory.
            var _dateTimeHelper = EngineContext.Current.Resolve<IDateTimeHelper>();
            var timeZone = await _dateTimeHelper.GetCurrentTimeZoneAsync();

            // One short id per call, shared by every generated row. Dashes and underscores become
            // digits, and the row number is appended, giving ids like "<id>-1", "<id>-2".
            string suShortId = ShortId.Generate(useNumbers: true, useSpecial: false).Replace("-", "0").Replace("_", "1");

            List<elev_art_contract_value_detail> newList = new List<elev_art_contract_value_detail>();
            foreach(var row in elevContractValueDetails)
            {
                // The casts throw if either date is null, so every line in this set must have both
                // a min and a max date.
                DateTime fromDate = TimeZoneInfo.ConvertTimeFromUtc((DateTime)row.HValueMinDate, timeZone);
                DateTime toDate = TimeZoneInfo.ConvertTimeFromUtc((DateTime)row.HValueMaxDate, timeZone);
                // Counts calendar-month steps and ignores the day. From 15 Jan to 10 Apr gives 3,
                // and dates in the same month give 0, so that line produces no rows. Abs keeps the
                // count positive when the dates are reversed.
                int iMonths = Math.Abs((fromDate.Month - toDate.Month) + 12 * (fromDate.Year - toDate.Year));                
                DateTime newFromDate = fromDate;

                for(int i=0; i< iMonths; i++)
                {
                    // Each period starts one month after the previous boundary and ends the day
                    // before the next month. From 15 Jan the first row is 15 Feb to 14 Mar.
                    DateTime fromDateToAdd = newFromDate.AddMonths(1);
                    DateTime toDateToAdd = newFromDate.AddMonths(1).AddDays(-1);


                    // Each generated row copies the source amount HValue unchanged. The amount is
                    // repeated on every month, not divided across them.
                    newList.Add(new elev_art_contract_value_detail()
                    {
                        ArtContractValueId = row.ArtContractValueId,
                        UnitId = row.UnitId,
                        HValueDate = row.HValueDate,
                        HApplayDate = row.HApplayDate,
                        HTypeDescription = suShortId + "-" +(i+1),
                        HDescription = row.HDescription + "  " + fromDate.ToString("MMM", System.Globalization.CultureInfo.GetCultureInfo("en-US")) + " <br/> " + fromDateToAdd.ToString("dd-MM-yyyy") + "  <-> "  + toDateToAdd.ToString("dd-MM-yyyy"),
                        HValue = row.HValue,
                        HValueMinDate = row.HValueMinDate,
                        HValueMaxDate = row.HValueMaxDate,
                        HValueMin = row.HValueMin,
                        HValueMax = row.HValueMax,
                        HValueUnit = row.HValueUnit,                        
                        DataModifiedDate = row.DataModifiedDate,
                        DataModifiedUserId = row.DataModifiedUserId,
                        DataStatus = row.DataStatus,
                    });


                    // The next period starts at this period's end date. From the second row on,
                    // each start date falls one day before the previous period's end.
                    newFromDate = toDateToAdd;
                }
            }
            // The new list keeps the source list's page index and size. PagedList applies them
            // again to the expanded rows, so the expanded rows are paged by the same settings.
            PagedList<elev_art_contract_value_detail> newElevContarctValueDetails = new PagedList<elev_art_contract_value_detail>(newList, elevContractValueDetails.PageIndex, elevContractValueDetails.PageSize);


            //prepare grid model
            var model = await new ElevArtContractValueDetailListModel().PrepareToGridAsync(searchModel, newElevContarctValueDetails, () =>
            {
                //fill in model values from the entity
                return newElevContarctValueDetails.SelectAwait(async elevArtContractValueDetail =>
                {
                    // The parent is fetched per row even though every row here shares the searched
                    // ArtContractValueId.
                    var contractValue = await _elevArtContractValueService.GetById(elevArtContractValueDetail.ArtContractValueId);
                    return await PrepareElevArtContractValueDetailModelAsync(null, contractValue, elevArtContractValueDetail);
                });

            });

            return model;
        }
    }
}
