/*
 * Filter input for the status report grid. It adds three elevator-kind choices, a title search
 * text and a creation date range to the paging fields inherited from BaseSearchModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStatusReportSearchModel : BaseSearchModel
    {
        #region Properties

        /// <summary>
        /// This is an int rather than a bool, so the value of the item chosen from
        /// AvailableIsWarrentyElevatorOptions binds to it directly. The two properties that follow
        /// work the same way with their own option lists.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.IsWarrentyElevator")]
        public int IsWarrentyElevatorId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.IsMaintenanceElevator")]
        public int IsMaintenanceElevatorId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.IsNewElevator")]
        public int IsNewElevatorId { get; set; }

        /// <summary>
        /// No constructor creates these lists, so they stay null until the code that prepares the
        /// search model assigns them. A view that loops over them needs them set first.
        /// </summary>
        public IList<SelectListItem> AvailableIsWarrentyElevatorOptions { set; get; }
        public IList<SelectListItem> AvailableIsMaintenanceElevatorOptions { set; get; }
        public IList<SelectListItem> AvailableIsNewElevatorIdOptions { set; get; }

        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.SearchTitle")]
        public string SearchTitle { set; get; }
        
        /// <summary>
        /// Both ends of the range are nullable, so either one may be left unset.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }
        
        #endregion
    }
}
