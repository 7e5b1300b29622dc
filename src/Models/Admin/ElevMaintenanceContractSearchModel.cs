/*
 * Carries the filter values for searching maintenance contracts in the admin area, together with
 * the option lists that fill the search form's drop-downs, and inherits paging values from
 * BaseSearchModel. Each integer filter sits next to an Available… list of SelectListItem whose
 * item values are what that filter can be bound to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Services.Localization;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractSearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }

        /// <summary>
        /// This list and every other Available… list here has no initializer, so each stays null
        /// until code fills it before the form is rendered.
        /// </summary>
        public IList<SelectListItem> AvailableApprovedByCustomerOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }

        public IList<SelectListItem> AvailableApprovedByOwnerOptions { get; set; }

        /// <summary>
        /// CreatedOnFrom and CreatedOnTo are nullable so that an empty date box binds to null and
        /// leaves that end of the range open; the DateNullable hint picks the editor template that
        /// allows an empty value.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.SearchTitle")]
        public string SearchTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchWarrantyMaintenanceCertificateNum")]
        public string SearchContractNum { get; set; }

        /// <summary>
        /// SearchElevTypeId is a plain int, so it holds 0 whenever no value is posted.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchElevTypeId")]
        public int SearchElevTypeId { get; set; }
        public IList<SelectListItem> AvailableElevTypes { get; set; }


        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchCustomerId")]
        public int SearchCustomertId { get; set; }

        public IList<SelectListItem> AvailableCustomers { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchElevReceiptReportId")]
        public int SearchElevatorId { get; set; }

        public IList<SelectListItem> AvailableElevators { get; set; }

        #endregion
    }
}
