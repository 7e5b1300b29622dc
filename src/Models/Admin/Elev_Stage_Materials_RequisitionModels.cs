/*
 * Holds the admin view data for one stage materials requisition and its per-language titles.
 * ElevStageMaterialsRequisitionModel stores its links as ids: corporation, contract, elevator,
 * parent stage, stage, technician, installation engineer, storekeeper and accountant. Several ids
 * also have a display-name string, and each has an Available* option list for its dropdown. It
 * nests a search model for the requisition's details, and
 * ElevStageMaterialsRequisitionLocalizedModel carries one language's Title.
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
    ///     Represents a Elev_Stage_Materials_Requisition model
    /// </summary>
    public partial record ElevStageMaterialsRequisitionModel : BaseNopEntityModel, ILocalizedModel<ElevStageMaterialsRequisitionLocalizedModel>
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
        public string Title { get; set; }

        /// <summary>
        /// Nullable, so an empty date input binds to null.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.RequestDateUtc")]
        public DateTime? RequestDateUtc { get; set; }

        /// <summary>
        /// All the id properties here are plain int, so an unselected dropdown binds to 0.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.ContractId")]
        public int ContractId { get; set; }

        public string ContractName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.ElevGenElevatorId")]
        public int ElevGenElevatorId { get; set; }

        public string ElevGenElevatorName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CorporateName")]
        public int CorporationId { get; set; }

        public string CorporateName { get; set; }

        /// <summary>
        /// No range attribute is set, so zero or negative counts bind exactly as entered.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.NumOfElevators")]
        public int NumOfElevators { get; set; }

        /// <summary>
        /// A decimal keeps base-10 amounts exact, where double would round.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.InstallationFee")]
        public decimal InstallationFee { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.TechnicianId")]
        public int TechnicianId { get; set; }

        public string TechnicianName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.ParentStageId")]
        public int ParentStageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.StageId")]
        public int StageId { get; set; }

        /// <summary>
        /// Display text kept beside StageId, like the other name strings in this model.
        /// </summary>
        public string StageName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.InstallationEngineerId")]
        public int InstallationEngineerId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.StoreKeeperId")]
        public int StoreKeeperId { get; set; }
        
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.AccountantId")]
        public int AccountantId { get; set; }

        /// <summary>
        /// None of these option lists has an initializer, so each is null until it is filled.
        /// </summary>
        public IList<SelectListItem> AvailableCorporates { get; set; }

        public IList<SelectListItem> AvailableElevGenElevators { get; set; }

        public IList<SelectListItem> AvailableContracts { get; set; }
        public IList<SelectListItem> AvailableStageDetails { get; set; }

        public IList<SelectListItem> AvailableTechnicians { get; set; }
        
        public IList<SelectListItem> AvailableInstallationEngineers { get; set; }
        
        public IList<SelectListItem> AvailableStoreKeepers { get; set; }
        
        public IList<SelectListItem> AvailableAccountants { get; set; }

        public IList<SelectListItem> AvailableParentStages { get; set; }

        /// <summary>
        /// Unlike ElevStageModel.Locales, this list has no initializer, so it is null until it is
        /// assigned and must be set before entries are added.
        /// </summary>
        public IList<ElevStageMaterialsRequisitionLocalizedModel> Locales { get; set; }

        #endregion

        #region Detail search model

        /// <summary>
        /// Nested search model for the requisition's details; it is null until assigned.
        /// </summary>
        public ElevStageMaterialsRequisitionDetailSearchModel ElevStageMaterialsRequisitionDetailSearchModel { get; set; }

        #endregion
    }

    public partial record ElevStageMaterialsRequisitionLocalizedModel : ILocalizedLocaleModel
    {
        #region Properties

        /// <summary>
        /// Ties this Title to one language.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Assay.Name")]
        public string Title { get; set; }

        #endregion
    }
}
