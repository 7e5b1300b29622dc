/*
 * Filter criteria for the admin maintenance list. Paging comes from BaseSearchModel. On top of
 * that it adds a finished filter picked from a select list, a created-on date range and free text.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtMaintenance search model for admin
    /// </summary>
    public record ElevArtMaintenanceSearchModel : BaseSearchModel
    {

        #region Properties

        /// <summary>
        /// An int rather than a bool, so its meaning depends on the option values put into
        /// AvailableElevArtMaintenanceFinishedOptions.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevArtMaintenanceFinished")]
        /// <summary>
        /// Finished
        /// </summary>
        public int SearchElevArtMaintenanceFinishedId { get; set; }
        /// <summary>
        /// Has no initializer, so it must be filled before a view renders the dropdown.
        /// </summary>
        public IList<SelectListItem> AvailableElevArtMaintenanceFinishedOptions { get; set; }


        /// <summary>
        /// UIHint makes MVC use the editor template named DateNullable. Leaving the field blank
        /// binds null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        /// <summary>
        /// created
        /// </summary>
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        /// <summary>
        /// created
        /// </summary>
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// With MVC's default binding, an empty text box binds to null, not an empty string.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        /// <summary>
        /// search text
        /// </summary>
        public string SearchText { get; set; }

        #endregion
    }
}
