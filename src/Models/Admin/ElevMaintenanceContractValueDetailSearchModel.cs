/*
 * Holds the filters for the paged list of instalments belonging to one contract value, identified
 * by ElevMaintenanceContractValueId, together with the drop-down lists for paid state,
 * corporation, store and customer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevMaintenanceContractValueDetailSearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion

        #region Properties

        /// <summary>
        /// Unlike the filters below, this has no display label; it carries the parent contract
        /// value's id with the search.
        /// </summary>
        public int ElevMaintenanceContractValueId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.SearchPaidOrNotId")]
        public int SearchPaidOrNotId { get; set; }
        public IList<SelectListItem> AvailablePaidOrNotOptions { get; set; }

        /// <summary>
        /// Both dates are nullable, so either end of the range can be left empty.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string SearchText { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CustomerName")]
        public int SearchCustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        /// <summary>
        /// HideCorporationList and HideStoresList are flags that tell the view to leave out the
        /// corporation and store drop-downs; both default to false.
        /// </summary>
        public bool HideCorporationList { get; set; }

        public bool HideStoresList { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StoreName")]
        public int SearchStoreId { get; set; }

        /// <summary>
        /// None of these lists is initialized, so each is null until filled.
        /// </summary>
        public IList<SelectListItem> AvailableCorporations { get; set; }
        public IList<SelectListItem> AvailableStores { get; set; }
        public IList<SelectListItem> AvailableCustomers { get; set; }

        #endregion
    }
}
