/*
 * Carries the filter values and dropdown option lists for searching quotes in the admin area, on
 * top of the paging data inherited from BaseSearchModel. Each Search...Id integer holds the value
 * picked from a matching Available... list of SelectListItem options. The nullable dates bound a
 * creation range, and the strings hold free-text filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevQuoteSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Creates empty option lists for the approval and store dropdowns so a view can enumerate
        /// them before they are filled. AvailableCustomers and AvailableCorporations are not
        /// created here and stay null until assigned.
        /// </summary>
        public ElevQuoteSearchModel()
        {
            AvailableApprovedByCustomerOptions = new List<SelectListItem>();
            AvailableApprovedByOwnerOptions = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
        }

        #region Properties
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QuoteNum")]
        public string? QuoteId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }
        public IList<SelectListItem>? AvailableApprovedByCustomerOptions { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }
        public IList<SelectListItem>? AvailableApprovedByOwnerOptions { get; set; }

        /// <summary>
        /// UIHint selects the DateNullable editor template, so the field may be left blank and then
        /// binds as null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerEmail")]
        public string? CustomerEmail { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string? SearchText { get; set; }

        /// <summary>
        /// A view can read this flag to hide the store dropdown that sets SearchStoreId.
        /// </summary>
        public bool HideStoresList { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        public IList<SelectListItem>? AvailableStores { get; set; }
        public IList<SelectListItem>? AvailableCustomers { get; set; }
        public IList<SelectListItem>? AvailableCorporations { get; set; }

        public bool HideCorporationList { get; set; }
        #endregion
    }
}
