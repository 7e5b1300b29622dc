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

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev art maintenance model factory implementation
    /// </summary>
    public partial class ElevArtMaintenanceModelFactory : IElevArtMaintenanceModelFactory
    {
        /// <summary>
        /// Fills the work-order type and status dropdowns from the SearchType and Status lists,
        /// then sets the grid page size. Each list gets a "0" entry for the empty choice.
        /// </summary>
        public virtual Task<ElevArtMaintenanceSearchModel> PrepareElevArtMaintenanceSearchModelAsync(ElevArtMaintenanceSearchModel searchModel)
        {
            var t = SearchType.Select(i => new SelectListItem()
            {
                Value = i.Value,
                Text = i.Text
            }).ToList();
            // The placeholder entry is appended after the real types, so it comes last in the
            // list. It is marked selected with value "0" so that no type filter is the default.
            t.Add(new SelectListItem("请选择工单类型", "0", true));
            searchModel.ddlSearchType = t;


           var  type = Status.Select(i => new SelectListItem()
            {
                Value = i.Value,
                Text = i.Text
            }).ToList();
            // "0" stands for all statuses and is preselected. It is added last, like the type
            // placeholder.
            type.Add(new SelectListItem("全部", "0", true));
            searchModel.Status = type;



            /*default state*/
            searchModel.SetGridPageSize();
            return Task.FromResult(searchModel);
        }


        /// <summary>
        /// Builds one grid page of work orders, filtered by the created-time range, status, type,
        /// record ids and search values taken from the search model.
        /// </summary>
        public virtual async Task<ElevArtMaintenanceListModel> PrepareElevArtMaintenanceListModelAsync(ElevArtMaintenanceSearchModel searchModel)
        {
            DateTime? StartTime = null;
            DateTime? EndTime = null;

            var timeZone = await _dateTimeHelper.GetCurrentTimeZoneAsync();
            // CreateTimeStr must be "start~end". A string without '~' throws
            // IndexOutOfRangeException when the second part is read, and an unparsable date throws
            // FormatException. When the string is null, both bounds stay null and no date filter
            // is applied.
            if (searchModel.CreateTimeStr != null)
            {
                string[] arrDateValue = (searchModel.CreateTimeStr.Split('~'));
                DateTime StartValue = Convert.ToDateTime(arrDateValue[0]);
                DateTime EndValue = Convert.ToDateTime(arrDateValue[1]);
                // Both bounds are shifted by the current user's time zone before they are passed
                // as starttime/endtime.
                StartTime = _dateTimeHelper.ConvertToUserTime(StartValue, timeZone);
                EndTime = _dateTimeHelper.ConvertToUserTime(EndValue, timeZone);
            }

            //get parameters to filter results
            var status = searchModel.Status != null ? Convert.ToInt32(searchModel.Status) : (int?)null;

            var type = searchModel.ddlSearchType != null ? Convert.ToInt32(searchModel.ddlSearchType) : (int?)null;
            var choice = searchModel.SearchValueStr != null ? searchModel.SearchValueStr.Values.ToList() : null;

            // The id list is only built when a type filter is present. In that case ID must not be
            // null.
            var id = type != null ? searchModel.ID.Values.ToList() : null;

            //get elev art maintenance
            var elevArtMaintenancees = await _elevArtMaintenanceService.GetAllAsync(type: type, crid: id, status: status, starttime: StartTime, endtime: EndTime,searchValue: choice,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            //prepare list model
            var model = await new ElevArtMaintenanceListModel().PrepareToGridAsync(searchModel, elevArtMaintenancees, () =>
            {
                //fill in model values from the entity
                return elevArtMaintenancees.SelectAwait(async elevArtMaintenance =>
                {
                    var elevArtMaintenanceModel = elevArtMaintenance.ToModel<ElevArtMaintenanceModel>();
                    // Stored CreatedTime is treated as UTC and converted to the user's time for
                    // display.
                    elevArtMaintenanceModel.CreatedTime = await _dateTimeHelper.ConvertToUserTimeAsync(elevArtMaintenance.CreatedTime, DateTimeKind.Utc);
                    return elevArtMaintenanceModel;
                });
            });

            return model;
        }

        /// <summary>
        /// Builds the edit model for a work order, or defaults for a new one when the entity is
        /// null. In that case the caller must supply a non-null model.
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
                    // The combined display strings are only built when the model is created from
                    // the entity. A posted-back model keeps its own values.
                    model = elevArtMaintenance.ToModel<ElevArtMaintenanceModel>();

                    var (createTime, _) = _elevArtFactory.CombineCreateTimeAndCreateAmPm(elevArtMaintenance.CreatedTime, DateTimeKind.Utc);
                    var (createDayTime, _) = _elevArtFactory.CombineCreateTimeAndCreateAmPm(elevArtMaintenance.CreatedTime, DateTimeKind.Utc);
                    // Both the time part and the date part come from CreatedTime. Value is read
                    // without a null check, so CombineCreateTimeAndCreateAmPm must return a date
                    // here.
                    model.CombineCreateTimeStr = $"{createDayTime.Value.ToString("yyyy-MM-dd")} {createTime}";

                    var (createTimeVisit, _) = _elevArtFactory.CombineCreateTimeAndCreateAmPm(elevArtMaintenance.Reservation_time, DateTimeKind.Utc);
                    var (createDayTimeVisit, _) = _elevArtFactory.CombineCreateTimeAndCreateAmPm(elevArtMaintenance.Visittime, DateTimeKind.Utc);
                    // The time part comes from Reservation_time and the date part from Visittime,
                    // giving "yyyy-MM-dd time".
                    model.CombineCreateTimeVisitStr = $"{createDayTimeVisit.Value.ToString("yyyy-MM-dd")} {createTimeVisit}";

                    var createEndTime = _elevArtFactory.CombineCreateTimeAndEndTime(elevArtMaintenance.End_time, DateTimeKind.Utc);
                    model.CombineCreateTimeEndStr = createEndTime;

                }

                //prepare localized models
                localizedModelConfiguration = async (locale, languageId) =>
                {
                    locale.SignContractCity = await _localizationService.GetLocalizedAsync(elevArtMaintenance, entity => entity.SignContractCity, languageId, false, false);
                };
            }
            // accompanyingReasonshow starts false on every call and becomes true only when
            // ApplicationDelayType contains the Nonbuilding or Rostercomplete name. A null
            // ApplicationDelayType on an existing entity throws.
            model.accompanyingReasonshow = false;
            if (elevArtMaintenance!=null)
            {
                if (elevArtMaintenance.ApplicationDelayType.Contains(accompanyingReason.Nonbuilding.ToString()))
                    model.accompanyingReasonshow = true;
                if (elevArtMaintenance.ApplicationDelayType.Contains(accompanyingReason.Rostercomplete.ToString()))
                    model.accompanyingReasonshow = true;
            }

            //set default values for the new model
            if (elevArtMaintenance == null)
            {
                // Text templates for a new work order. The placeholders {n1}, {n2} and {n3} are
                // kept literally in the stored text.
                model.n2ndOrderBeginTemplete = "{n2}阶段首次{n1}开始";
                model.n2ndOrderEndTemplete = "{n2}阶段结束";
                model.n3rdOrderBeginTemplete = "{n3}首次{n1}开始";
                model.n3rdOrderEndTemplete = "{n3}{n1}结束";
            }

            // When there is no entity, the configuration is null, so locale entries are created
            // without entity values.
            model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync(localizedModelConfiguration);

            return model;
        }

    }
}
