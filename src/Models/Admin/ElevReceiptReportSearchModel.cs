/*
 * Filter values and option lists for searching receipt reports in the admin list, extending
 * BaseSearchModel's paging data. The approval, customer and contract filters store the chosen
 * option's integer value. The dates bound the creation range, and SearchTitle holds free text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevReceiptReportSearchModel : BaseSearchModel
    {
        #region Properties
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }
        public IList<SelectListItem>? AvailableApprovedByCustomerOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }
        public IList<SelectListItem>? AvailableApprovedByOwnerOptions { get; set; }

        /// <summary>
        /// Drawn with the DateNullable editor, so it can be left empty.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// SearchTitle is labelled with the generic search text resource key.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string SearchTitle { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Contract")]
        public int SearchContractId { get; set; }

        /// <summary>
        /// There is no constructor here, so every option list stays null until assigned.
        /// Availablecontracts has a lowercase c, and views must use the name as written.
        /// </summary>
        public IList<SelectListItem> Availablecontracts { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }
        
        #endregion
    }
}
