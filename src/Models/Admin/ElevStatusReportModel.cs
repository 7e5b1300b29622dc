/*
 * View model for editing an elevator status report and for showing it in the report list. It
 * carries the report's own fields, the ids picked for its related records, and display names such
 * as CorporateName and CustomerName for the list. It also holds the option lists that the pickers
 * are built from, per-language copies of the text fields, and the search model for the report's
 * changed-items grid. The constructor creates every option list and Locales as empty lists, but it
 * never creates the changed-items search model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStatusReportModel : BaseNopEntityModel, ILocalizedModel<ElevStatusReportLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Because each collection starts empty, code that adds options or locale entries can add
        /// to it directly without first checking for null.
        /// </summary>
        public ElevStatusReportModel()
        {
            AvailableCorporates = new List<SelectListItem>();
            AvailableElevGenElevators = new List<SelectListItem>();
            AvailableMaintenanceManagers = new List<SelectListItem>();
            AvailableTechnician = new List<SelectListItem>();
            AvailableCustomers = new List<SelectListItem>();
            AvailableContracts = new List<SelectListItem>();
            Locales = new List<ElevStatusReportLocalizedModel>();
        }

        #endregion

        #region Properties
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.Name")]
        public string Title { get; set; }

        /// <summary>
        /// Because the type is nullable, an unset date binds as null rather than DateTime.MinValue.
        /// The DateNullable hint names the editor template used to render it.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.StatusDateUtc")]
        [UIHint("DateNullable")]
        public DateTime? StatusDateUtc { get; set; }

        /// <summary>
        /// When the report was made, in the admin's time; shown in the list only.
        /// </summary>
        public DateTime? CreatedOn { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.IsWarrentyElevator")]
        public bool IsWarrentyElevator { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.IsMaintenanceElevator")]
        public bool IsMaintenanceElevator { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.IsNewElevator")]
        public bool IsNewElevator { get; set; }

        /// <summary>
        /// Id of the chosen corporate. CorporateName, next, carries its display text separately.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.CorporateId")]
        public int CorporateId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.CorporateId")]
        public string CorporateName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.ContractName")]
        public int ContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.CustomerName")]
        public int CustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.TechnicianId")]
        public int TechnicianId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.MaintenanceManagerId")]
        public int MaintenanceManagerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.CustomerName")]
        public string CustomerName { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.Problem")]
        public string Problem { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.ReasonOfMalfunction")]
        public string ReasonOfMalfunction { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.GeneralNote")]
        public string GeneralNote { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.CustomerNote")]
        public string CustomerNote { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.ElevatorNum")]
        public string ElevatorNum { get; set; }
        
        /// <summary>
        /// Id of the chosen elevator. ElevatorNum, above, is a separate string field.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_status_report.Elevator")]
        public int ElevGenElevatorId { get; set; }

        /// <summary>
        /// Option lists for the pickers, each created empty by the constructor and filled by the
        /// code that prepares the model. A SelectListItem's Value is a string, so it must parse to
        /// an int for a posted choice to bind back to the matching id property.
        /// </summary>
        public IList<SelectListItem> AvailableCorporates { get; set; }
        public IList<SelectListItem> AvailableElevGenElevators { get; set; }
        public IList<SelectListItem> AvailableMaintenanceManagers { get; set; }
        public IList<SelectListItem> AvailableTechnician { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        public IList<SelectListItem> AvailableContracts { get; set; }
        
        /// <summary>
        /// Per-language copies of Title, Problem, ReasonOfMalfunction, GeneralNote and
        /// CustomerNote, as required by ILocalizedModel.
        /// </summary>
        public IList<ElevStatusReportLocalizedModel> Locales { get; set; }
        
        /// <summary>
        /// The constructor does not create this, so it stays null until it is assigned. Any code
        /// that reads it must set it first or handle null.
        /// </summary>
        public ElevStatusReportChangedItemSearchModel ElevStatusReportChangedItemSearchModel { get; set; }
        #endregion
    }
}
