/*
 * Carries the filters an admin enters to search materials requisitions: a title text, an optional
 * creation date range, and selected ids for corporation, elevator, contract and stage detail.
 * Paging fields come from BaseSearchModel. The Available* lists hold the dropdown options the view
 * renders for those id filters, and HideCorporationList lets the view leave out the corporation
 * dropdown.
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
    ///     Represents a Elev_Stage_Materials_Requisition search model
    /// </summary>
    public partial record ElevStageMaterialsRequisitionSearchModel : BaseSearchModel
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.SearchTitle")]
        public string SearchTitle { get; set; }

        /// <summary>
        /// Both date bounds are nullable, so an empty input binds to null rather than a default
        /// DateTime, and UIHint picks the DateNullable editor template for them.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.CreatedOnFrom")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnFrom { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.CreatedOnTo")]
        [UIHint("DateNullable")]
        public DateTime? CreatedOnTo { get; set; }

        /// <summary>
        /// These id filters are plain int, so an unselected dropdown binds to 0 instead of null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.SearchCorporationId")]
        public int SearchCorporationId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.SearchElevGenElevators")]
        public int SearchElevGenElevatorId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.SearchContracts")]
        public int SearchContractId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.SearchStageDetails")]
        public int SearchStageDetailId { get; set; }

        /// <summary>
        /// None of these option lists has an initializer, so each stays null until it is filled.
        /// </summary>
        public IList<SelectListItem> AvailableElevGenElevators { get; set; }

        public IList<SelectListItem> AvailableContracts { get; set; }
        public IList<SelectListItem> AvailableStageDetails { get; set; }

        public IList<SelectListItem> AvailableCorporations { get; set; }

        public bool HideCorporationList { get; set; }
        #endregion
    }
}
