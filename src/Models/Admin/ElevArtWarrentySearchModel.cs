/*
 * Holds the filter values posted by an admin search form for warranty records. There are two
 * integer selections, each paired with a list of dropdown options, plus an optional creation-date
 * range and free text. Because it extends BaseSearchModel, the paging fields travel with these
 * filters.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevArtWarrentySearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.WarrentyFinished")]
        public int SearchElevArtWarrentyMachineFinishedId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.FinishedElevArtWarrentyOtherParts")]
        public int SearchElevArtWarrentyOtherPartsFinishedId { get; set; }

        /// <summary>
        /// No constructor creates either option list, so both stay null until the code building the
        /// model assigns them.
        /// </summary>
        public IList<SelectListItem> AvailableElevArtWarrentyMachineFinishedOptions { get; set; }

        public IList<SelectListItem> AvailableElevArtWarrentyOtherPartsFinishedOptions { get; set; }

        /// <summary>
        /// Both dates are nullable and use the DateNullable editor, so either end of the range can
        /// be left empty.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.List.SearchText")]
        public string SearchText { get; set; }

        #endregion
    }
}
