/*
 * Holds the filter values and dropdown choices for searching maintenance cards, on top of the
 * paging fields inherited from BaseSearchModel. The date bounds and two option ids are nullable,
 * so an empty field binds null. The contract, customer and elevator ids are plain ints that bind 0
 * when no choice is posted. Each id pairs with an Available* list that the caller fills before the
 * form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a elev search model
    /// </summary>
    public record ElevMaintenanceCardSearchModel : BaseSearchModel
    {
        #region Properties

        //created on
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        /// <summary>
        /// The two creation-date bounds are separate values, either may be null, and nothing here
        /// checks that From falls before To.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        //search text in all 
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchText")]
        public string SearchText { get; set; } = null!;
        
        //warrenty certificate num
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchWarrantyMaintenanceCertificateNum")]
        public string SearchElevatorNum { get; set; } = null!;
        

        /// <summary>
        /// Nullable, so no choice in this dropdown binds null; its choices come from
        /// AvailableMaintenanceEndedOptions.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchMaintenanceEndedId")]
        public int? SearchMaintenanceEndedId { get; set; }


        /// <summary>
        /// Follows the same pattern for the maintenance type, with choices from
        /// AvailableMaintenanceTypOptions.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchMaintenanceTypeId")]
        public int? SearchMaintenanceTypeId { get; set; }

        //contract 
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.InstallContractId")]
        public int SearchInstallContractId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.MaintenanceContractId")]
        public int SearchMaintenanceContractId { get; set; }

        /// <summary>
        /// None of the choice lists in this record has an initializer, so each stays null until
        /// assigned.
        /// </summary>
        public IList<SelectListItem> AvailableInstallContracts { get; set; }
        public IList<SelectListItem> AvailableMaintenanceContracts { get; set; }
        
        // customer id
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchCustomerId")]
        public int SearchCustomerId { get; set; }
        // customers list
        public IList<SelectListItem> AvailableCustomers { get; set; }
        
        // elevator id
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchElevReceiptReportId")]
        public int SearchElevatorId { get; set; }
        // elevator list
        public IList<SelectListItem> AvailableElevators { get; set; }

        public IList<SelectListItem> AvailableMaintenanceTypOptions { get; set; }
        public IList<SelectListItem> AvailableMaintenanceEndedOptions { get; set; }

        #endregion
    }
}
