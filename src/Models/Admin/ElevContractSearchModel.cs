/*
 * Holds the filter values and drop-down choices of the admin contract search form, on top of the
 * paging settings that BaseSearchModel supplies. A filter set by a drop-down is an int id paired
 * with an IList<SelectListItem> of choices. Free-text filters are plain strings, and the creation
 * date range is two nullable dates. The constructor creates five of the option lists empty, so
 * code that fills the form can add items to them straight away.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevContractSearchModel : BaseSearchModel
    {
        public ElevContractSearchModel()
        {
            AvailableApprovedByCustomerOptions = new List<SelectListItem>();
            AvailableApprovedByOwnerOptions = new List<SelectListItem>();
            AvailableStores = new List<SelectListItem>();
            AvailableOpening = new List<SelectListItem>();
            AvailableContractStatuses = new List<SelectListItem>();
        }

        #region Properties

        /// <summary>
        /// The attribute takes the label from the named locale resource instead of the property
        /// name, as on the other labelled filters here.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ContractNum")]
        public string ContractNum { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByCustomer")]
        public int SearchApprovedByCustomerId { get; set; }
        public IList<SelectListItem> AvailableApprovedByCustomerOptions { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ApprovedByOwner")]
        public int SearchApprovedByOwnerId { get; set; }
        public IList<SelectListItem> AvailableApprovedByOwnerOptions { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// Free-text filters bind as strings, and by default in ASP.NET Core an empty box binds to
        /// null rather than an empty string.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerEmail")]
        public string CustomerEmail { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string SearchText { get; set; }

        public bool HideStoresList { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Quote.SearchQuote")]
        public int SearchQuouteId { get; set; }
        public IList<SelectListItem> AvailableQuotes { get; set; }

        public IList<SelectListItem> AvailableStores { get; set; }
        
        public IList<SelectListItem> AvailableCustomers { get; set; }
        
        public IList<SelectListItem> AvailableCorporations { get; set; }
        public bool HideCorporationList { get; set; }

        /// <summary>
        /// Opening articles and contract statuses offered by the search form.
        /// </summary>
        public IList<SelectListItem> AvailableOpening { get; set; }
        /// <summary>
        /// OpeningId is the int selected against AvailableOpening. Unlike the other selected ids it
        /// has no display-name attribute, so any label generated for it falls back to the property
        /// name.
        /// </summary>
        public int OpeningId { get; set; }
        public IList<SelectListItem> AvailableContractStatuses { get; set; }
        #endregion
    }
}
