/*
 * Holds the admin view data for one elevator stage and its per-language names. ElevStageModel
 * stores each link as an id: contract, technical, financial and branch managers, and elevator.
 * Each of these ids has a matching Available* option list for the edit form, and some also have a
 * display-name string such as ContractName. It also nests an ElevStageDetailSearchModel, and
 * ElevStageLocalizedModel carries one language's Name inside Locales.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    ///     Represents a elev stage model
    /// </summary>
    public partial record ElevStageModel : BaseNopEntityModel, ILocalizedModel<ElevStageLocalizedModel>
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.StageName")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Contract")]
        public int ContractId { get; set; }

        /// <summary>
        /// Display text kept beside ContractId, so a view can show the name without resolving the
        /// id itself.
        /// </summary>
        public string ContractName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.TechnicalDepManagerId")]
        public int TechnicalDepManagerId { get; set; }

        public string TechnicalName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.FinantialDepManagerId")]
        public int FinantialDepManagerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.BranchManagerId")]
        public int BranchManagerId { get; set; }

        /// <summary>
        /// Both dates are nullable, so a stage can be saved with either one left empty.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.StartDateUtc")]
        public DateTime? StartDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.EndDateUtc")]
        public DateTime? EndDateUtc { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.Elevator")]
        public int ElevGenElevatorId { get; set; }

        public string ElevatorName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.IsWorking")]
        public bool IsWorking { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.IsFinished")]
        public bool IsFinished { get; set; }

        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue if it is never assigned.
        /// </summary>
        public DateTime CreatedOnUtc { get; set; }

        /// <summary>
        /// These option lists have no initializer and stay null until they are filled, unlike
        /// Locales below.
        /// </summary>
        public IList<SelectListItem> AvailableContracts { get; set; }

        public IList<SelectListItem> AvailableTechnicalDepManagers { get; set; }

        public IList<SelectListItem> AvailableFinantialDepManagers { get; set; }

        public IList<SelectListItem> AvailableBranchManagers { get; set; }

        public IList<SelectListItem> AvailableElevGenElevators { get; set; }

        public ElevStageDetailSearchModel ElevStageDetailSearchModel { get; set; }

        /// <summary>
        /// Starts as an empty list, so locale entries can be added or enumerated without a null
        /// check.
        /// </summary>
        public IList<ElevStageLocalizedModel> Locales { get; set; } = new List<ElevStageLocalizedModel>();

        #endregion
    }

    public partial record ElevStageLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Ties this Name to one language.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage.StageName")]
        public string Name { get; set; }

        #endregion
    }
}
