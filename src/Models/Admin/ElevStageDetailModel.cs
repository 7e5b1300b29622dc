/*
 * Carries one detail line of an elevator stage between the admin form and the list grid. It holds
 * the ids bound from the form, the display names shown in the grid, the dropdown option lists and
 * the notes for each language. ElevStageId links the line to its parent stage and matches
 * ElevStageDetailSearchModel.ElevStageId, which filters the list. Each type or technician id is
 * paired with a name field that holds its display text.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Orders;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageDetailModel : BaseNopEntityModel, ILocalizedModel<ElevStageDetailLocalizedModel>
    {

        #region Properties

        public int ElevStageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.Notes")]
        public string StageNote { get; set; }

        /// <summary>
        /// Both stage dates are nullable, so a line can exist without a start date or an end date,
        /// and the Utc suffix marks them as UTC values.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.StartDateUtc")]
        public DateTime? StageStartDateUtc { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.ElevStageTypeId")]
        public int ElevStageTypeId { get; set; }
        /// <summary>
        /// The stop type and the door type are nullable, so a line may have neither one, unlike the
        /// stage type, which always holds an int.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.ElevStopTypeId")]
        public int? ElevStopTypeId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.ElevDoorTypeId")]
        public int? ElevDoorTypeId { get; set; }
        /// <summary>
        /// Holds the display text for the type ids above for grid display, and these fields carry
        /// no label attribute. The ids, not these names, are the selected values.
        /// </summary>
        public string ElevStageTypeName { get; set; }
        public string ElevStopTypeName { get; set; }
        public string ElevDoorTypeName { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.EndDateUtc")]
        public DateTime? StageEndDateUtc { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.StoppedOrResumed")]
        public bool IsWorking { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.StageInitialDelivery")]
        public bool StageInitialDelivery { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.StageLastDelivery")]
        public bool StageLastDelivery { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.TechnicianId")]
        public int TechnicianId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.TechnicianId")]
        public string TechnicianName { get; set; }

        /// <summary>
        /// Name of the parent stage, shown with each line
        /// </summary>
        public string StageName { get; set; }
        /// <summary>
        /// Hold the options for the technician and type dropdowns, and with no initializer they
        /// stay null until filled before the form is shown.
        /// </summary>
        public IList<SelectListItem> AvailableTechnicians { get; set; }
        public IList<SelectListItem> AvailableElevStageTypes { get; set; }
        public IList<SelectListItem> AvailableElevStopTypes { get; set; }
        public IList<SelectListItem> AvailableElevDoorTypes { get; set; }
        /// <summary>
        /// Starts as an empty list, so code can add one entry per language without checking for
        /// null first.
        /// </summary>
        public IList<ElevStageDetailLocalizedModel> Locales { get; set; } = new List<ElevStageDetailLocalizedModel>();
        #endregion
    }
    public record ElevStageDetailLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        public int LanguageId { get; set; }
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_detail.Notes")]
        public string StageNote { get; set; }



        #endregion
    }
}
