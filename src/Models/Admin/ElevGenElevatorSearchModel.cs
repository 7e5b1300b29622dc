/*
 * Holds the filters and dropdown options for the admin elevator list, on top of the paging
 * settings that BaseSearchModel supplies. The constructor gives each of its five option lists an
 * empty instance. The filter ids are plain ints, so a filter the request leaves out binds as 0.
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
    /// Represents an ElevGenElevator search model
    /// </summary>
    public partial record ElevGenElevatorSearchModel : BaseSearchModel
    {
        #region Ctor

        /// <summary>
        /// Gives all five option lists an empty instance, so the page can add items without null
        /// checks.
        /// </summary>
        public ElevGenElevatorSearchModel()
        {
            AvailableQuotes = new List<SelectListItem>();
            AvailableElevTypes = new List<SelectListItem>();
            AvailableElevMachines = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
            AvailableElevBuildTypes = new List<SelectListItem>();
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// The model to return to from the search page; the factory clears it.
        /// </summary>
        public int? BackModelId { get; set; }

        /// <summary>
        /// Being nullable, an empty date box binds as null rather than failing, and the UIHint
        /// selects the editor template named DateNullable.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// Stays null when the request does not send it.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string SearchText { get; set; }

        /// <summary>
        /// A plain int, so a filter the request leaves out binds as 0 rather than null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchCorporation")]
        public int SearchCorporationId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMachineId")]
        public int SearchElevMachineId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevTypeId")]
        public int SearchElevTypeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevBuildTypeId")]
        public int SearchElevBuildTypeId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QuoteNum")]
        public int SearchQuoteId { get; set; }

        /// <summary>
        /// These lists are the options for the search dropdowns above, paired with them by name.
        /// </summary>
        public IList<SelectListItem> AvailableQuotes { get; set; }
        public IList<SelectListItem> AvailableElevTypes { get; set; }
        public IList<SelectListItem> AvailableElevMachines { get; set; }
        public IList<SelectListItem> AvailableCorporations { get; set; }
        public IList<SelectListItem> AvailableElevBuildTypes { get; set; }

        /// <summary>
        /// False unless set, since bool defaults to false.
        /// </summary>
        public bool HideCorporationList { get; set; }

        #endregion Properties
    }
}
