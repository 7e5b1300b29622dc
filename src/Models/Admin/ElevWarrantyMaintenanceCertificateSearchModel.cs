/*
 * Holds the filter inputs and drop-down option lists for searching warranty maintenance
 * certificates in the admin area. It inherits paging fields from BaseSearchModel and has no logic
 * of its own.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents an ElevWarrantyMaintenanceCertificate search model
    /// </summary>
    public partial record ElevWarrantyMaintenanceCertificateSearchModel : BaseSearchModel
    {
        /// <summary>
        /// The label comes from the locale resource under this key, which sits in the
        /// maintenance-card resource set. UIHint selects the DateNullable editor template, and an
        /// empty date binds as null.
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
        public string SearchWarrantyMaintenanceCertificateNum { get; set; }

        /// <summary>
        /// Non-nullable id filters bind as 0 when the field is absent from the posted form.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchElevTypeId")]
        public int SearchElevTypeId { get; set; }
        /// <summary>
        /// The option lists are null until a factory fills them, because nothing here initialises
        /// them.
        /// </summary>
        public IList<SelectListItem> AvailableElevTypes { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchCustomerId")]
        public int SearchCustomertId { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_maintenance_card.SearchElevReceiptReportId")]
        public int SearchElevReceiptReportId { get; set; }
        public IList<SelectListItem> AvailableReceiptReports { get; set; }
    }
}
