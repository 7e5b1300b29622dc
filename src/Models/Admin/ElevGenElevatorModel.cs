/*
 * Carries one elevator record between the admin pages and the code that fills and reads them.
 * Scalar fields hold the chosen values, mostly as integer ids into related lookups. Each
 * Available... list holds the options a dropdown can offer and pairs by name with one of those
 * ids. The constructor gives every list an empty instance, so builders can add items without null
 * checks. Locales holds one ElevGenElevatorLocalizedModel per language, with the text fields that
 * can differ by language next to the default values on the main record.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents an ElevGenElevator model
    /// </summary>
    public partial record ElevGenElevatorModel : BaseNopEntityModel, ILocalizedModel<ElevGenElevatorLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Runs on every construction, including when a posted form is bound, so all seventeen
        /// collections start empty; assigning null to one afterwards removes that guarantee for
        /// later readers.
        /// </summary>
        public ElevGenElevatorModel()
        {
            Locales = new List<ElevGenElevatorLocalizedModel>();
            AvailableQuotes = new List<SelectListItem>();
            AvailableMachines = new List<SelectListItem>();
            AvailableOperationDevices = new List<SelectListItem>();
            AvailableOperationMethods = new List<SelectListItem>();
            AvailableMachinePositions = new List<SelectListItem>();
            AvailableMachineRoomSites = new List<SelectListItem>();
            AvailableElevTypes = new List<SelectListItem>();
            AvailableBuildTypes = new List<SelectListItem>();
            AvailableElevGenExternalDoors = new List<SelectListItem>();
            AvailableElevGenGuidsAndHooks = new List<SelectListItem>();
            AvailableElevGenCabins = new List<SelectListItem>();
            AvailableElevGenInternalPlates = new List<SelectListItem>();
            AvailableElevGenExternalPlates = new List<SelectListItem>();
            AvailableElevGenEmergencySecuritys = new List<SelectListItem>();
            AvailableElevAdditionalWorks = new List<SelectListItem>();
            AvailableCorporations = new List<SelectListItem>();
        }

        #endregion Ctor

        #region Properties

        /// <summary>
        /// The label comes from the QuoteNum resource key, but the value is the quote's integer id,
        /// paired by name with AvailableQuotes.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.QuoteNum")]
        public int QuoteId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.CustomerName")]
        public string CustomerName { get; set; }

        /// <summary>
        /// Has no display attribute, so unlike its neighbours it carries no resource-based label.
        /// </summary>
        public int CustomerId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// The label key says ProductNumber, while the field holds the integer product id;
        /// ProductName sits beside it as plain text.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductNumber")]
        public int ProductId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Common.ProductName")]
        public string ProductName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ElevNumber")]
        public string ElevNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ElevSpeed")]
        public string ElevSpeed { get; set; }

        /// <summary>
        /// Both load figures are ints, so a fractional load in persons or kilograms cannot be held
        /// and is rejected when the form is bound.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ElevLoadPerson")]
        public int ElevLoadPerson { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ElevLoadKg")]
        public int ElevLoadKg { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ElevEnteransNum")]
        public int ElevEnteransNum { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.ElevStopsNum")]
        public int ElevStopsNum { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StopNames")]
        public string StopNames { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Electricity")]
        public string Electricity { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.WellBuildOf")]
        public string WellBuildOf { get; set; }

        /// <summary>
        /// The well dimensions and last stop height are decimals, so fractional sizes survive
        /// binding; the code does not state their unit.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.WellWidth")]
        public decimal WellWidth { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.WellDepth")]
        public decimal WellDepth { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.LastStopHeight")]
        public decimal LastStopHeight { get; set; }

        /// <summary>
        /// The label key is CorporationName, yet the value is the integer id matched against
        /// AvailableCorporations.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.CorporationName")]
        public int CorporationId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMachineId")]
        public int ElevMachineId { get; set; }
        /// <summary>
        /// Has no display attribute, unlike ElevMachineId above it.
        /// </summary>
        public string ElevMachineName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevOperationDeviceId")]
        public int ElevOperationDeviceId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevOperationMethodId")]
        public int ElevOperationMethodId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMachinePositionId")]
        public int ElevMachinePositionId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevMachineRoomSiteId")]
        public int ElevMachineRoomSiteId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevTypeId")]
        public int ElevTypeId { get; set; }
        /// <summary>
        /// Reuses the ElevTypeId resource key, so the name and the id show the same label text.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevTypeId")]
        public string ElevTypeName { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevBuildTypeId")]
        public int ElevBuildTypeId { get; set; }
        /// <summary>
        /// Reuses the ElevBuildTypeId resource key, so the name and the id show the same label
        /// text.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.ElevBuildTypeId")]
        public string ElevBuildTypeName { get; set; }

        /// <summary>
        /// These keys end in lowercase underscore names rather than the Fields. style used above,
        /// and the lookup uses each key exactly as written.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_door")]
        public int ElevGenExternalDoorId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_guids_and_hook")]
        public int ElevGenGuidsAndHookId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_cabin")]
        public int ElevGenCabinId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_internal_plate")]
        public int ElevGenInternalPlateId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_external_plate")]
        public int ElevGenExternalPlateId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_gen_emergency_security")]
        public int ElevGenEmergencySecurityId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_additional_work")]
        public int ElevAdditionalWorkId { get; set; }

        /// <summary>
        /// Each SelectListItem carries display text and a Value string, and the Value a form posts
        /// back is what binds into the matching int id field.
        /// </summary>
        public IList<SelectListItem> AvailableElevGenExternalDoors { get; set; }
        public IList<SelectListItem> AvailableElevGenGuidsAndHooks { get; set; }
        public IList<SelectListItem> AvailableElevGenCabins { get; set; }
        public IList<SelectListItem> AvailableElevGenInternalPlates { get; set; }
        public IList<SelectListItem> AvailableElevGenExternalPlates { get; set; }
        public IList<SelectListItem> AvailableElevGenEmergencySecuritys { get; set; }
        public IList<SelectListItem> AvailableElevAdditionalWorks { get; set; }
        public IList<SelectListItem> AvailableCorporations { get; set; }
        public IList<SelectListItem> AvailableQuotes { get; set; }
        public IList<SelectListItem> AvailableMachines { get; set; }
        public IList<SelectListItem> AvailableOperationDevices { get; set; }
        public IList<SelectListItem> AvailableOperationMethods { get; set; }
        public IList<SelectListItem> AvailableMachinePositions { get; set; }
        public IList<SelectListItem> AvailableMachineRoomSites { get; set; }
        public IList<SelectListItem> AvailableElevTypes { get; set; }
        public IList<SelectListItem> AvailableBuildTypes { get; set; }
        /// <summary>
        /// Required by ILocalizedModel; holds one entry per language, and the constructor starts it
        /// empty.
        /// </summary>
        public IList<ElevGenElevatorLocalizedModel> Locales { get; set; }

        #endregion
    }

    public partial record ElevGenElevatorLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies the language whose values this entry holds.
        /// </summary>
        public int LanguageId { get; set; }

        /// <summary>
        /// Has no display attribute, unlike the other localized fields.
        /// </summary>
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        /// <summary>
        /// These localized strings mirror same-named fields on ElevGenElevatorModel and reuse their
        /// resource keys, so a translated field and its default show the same label.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.StopNames")]
        public string StopNames { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.Electricity")]
        public string Electricity { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Fields.WellBuildOf")]
        public string WellBuildOf { get; set; }
    }
}
