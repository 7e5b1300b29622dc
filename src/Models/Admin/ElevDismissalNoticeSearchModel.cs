/*
 * Holds the filters for the dismissal notice list: a title text, an optional created-on date
 * range, and a corporation and a department choice, on top of the paging fields of
 * BaseSearchModel. The constructor creates both option lists, so they start empty rather than
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a dismissal notice search model
    /// </summary>
    public partial record ElevDismissalNoticeSearchModel : BaseSearchModel
    {
        #region Ctor

        public ElevDismissalNoticeSearchModel()
        {
            AvailableFromWhatDeparmentOptions = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.SearchTitle")]
        public string SearchTitle { get; set; }

        /// <summary>
        /// Both bounds are nullable, so a blank date field binds as null. The DateNullable hint
        /// picks the editor template used for such values.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// These filters are ints, so an unselected one binds as 0.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_dismissal_notice.SearchFromWhatDeparment")]
        public int SearchFromWhatDeparmentId { get; set; }

        public IList<SelectListItem> AvailableFromWhatDeparmentOptions { get; set; }

        public IList<SelectListItem> AvailableCorporations { get; set; }

        /// <summary>
        /// A view flag only; the model itself does not empty AvailableCorporations when it is set.
        /// </summary>
        public bool HideCorporationList { get; set; }

        #endregion
    }
}
