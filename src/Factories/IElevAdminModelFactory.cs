/*
 * Declares the admin model factory whose methods fill drop-down lists for the elevator admin
 * screens and return customer and employee lists. Every Prepare method takes a caller-owned list
 * of select items and returns only a Task, so its results arrive by filling that list. Each also
 * takes the same pair of optional arguments: a default-item flag that is true unless passed, and a
 * text that may be null. The product widget in this plugin calls the stage, stop and door type
 * methods with the flag set to false and parses each item value as an int. The customer widget
 * reads attributes from each customer that GetEmployeesOnlyAsync returns.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core.Domain.Common;
using Nop.Web.Framework.Models;
using System.Collections.Generic;
using System.Threading.Tasks;
using Nop.Core.Domain.Customers;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    public partial interface IElevAdminModelFactory
    {
        /// <summary>
        /// Prepare the corporations available
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use "All" text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task PrepareElevCorporationAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Prepare the elev maintenance contract values available
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use "All" text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task PrepareElevMaintenanceContractValueAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Prepare the elev generator elevators available
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use "All" text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task PrepareElevGenElevatorAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Prepare the elevators status report available
        /// </summary>
        /// <param name="items">Select list items</param>
        /// <param name="withSpecialDefaultItem">Whether to insert the first special item for the default value</param>
        /// <param name="defaultItemText">Default item text; pass null to use "All" text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        Task PrepareElevStatusReportAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);

        /// <summary>
        /// Has the same list-filling shape as the methods above, for addresses; the caller must
        /// keep the list it passes, since nothing else is returned.
        /// </summary>
        Task PrepareElevAddressAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// Unlike the Prepare methods, these two return customer entities rather than filling
        /// select items, which leaves display text and values to the caller.
        /// </summary>
        Task<IList<Customer>> GetCustomersOnlyAsync();
        /// <summary>
        /// The customer extension widget loops over this result and reads an extension-id attribute
        /// and a full name for each employee, so every returned employee costs extra lookups there.
        /// </summary>
        Task<IList<Customer>> GetEmployeesOnlyAsync();
        /// <summary>
        /// These are the select-list counterparts of the two Get methods above, for employees and
        /// for customers.
        /// </summary>
        Task PrepareEmployeesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareCustomersAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// From here down, each method targets one lookup table of elevator data, such as assay
        /// notes, machine positions or machine-room sites, and follows the same items, flag and
        /// text pattern.
        /// </summary>
        Task PrepareElevAssayNoteAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevMachinePositionAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevMachineRoomSiteAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// The lists for quotes, contracts, maintenance contracts and contract extensions follow,
        /// covering the contract records that screens choose from.
        /// </summary>
        Task PrepareElevQuotesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevContractAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevMaintenanceContractAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevContractExtensionAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// These fill the lists for operation devices and methods, manufacturers, build types,
        /// machine types and elevator types.
        /// </summary>
        Task PrepareElevOperationDeviceAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevOperationMethodAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevManufactureOfAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevBuildTypeAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevMachineTypeAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevTypeAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// Stop-reason and finishing lists; the method names are spelled as declared, so callers
        /// must use those exact names.
        /// </summary>
        Task PrepareElevStopResonAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevFinishingAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// These methods fill lists for contract clause records: openings, introductions, purposes,
        /// supplies, installs, values, warranties, maintenances, preparation works, general
        /// conditions and copies.
        /// </summary>
        Task PrepareOpeningsAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareIntroDuctionsAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PreparePurposeOfContractsAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareSuppliesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareInstallsAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareContractValuesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareWarrentiesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareMaintenancesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PreparePreparationWorksAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareGeneralConditionsAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareContractCopiesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// Stage and stage-detail lists; the detail list comes in an unscoped form here and in a
        /// form taking a parent stage id just below.
        /// </summary>
        Task PrepareElevStageAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevStageDetailAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// The extra elevStageId comes before the optional arguments, so callers must always pass
        /// it, either by position or by name.
        /// </summary>
        Task PrepareElevStageDetailForParentElevStageAsync(IList<SelectListItem> items, int elevStageId,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// The resume-reason list, declared with the same shape as the stop-reason list above.
        /// </summary>
        Task PrepareElevResumeResonAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// Generator lists for external doors, guides and hooks, cabins, internal and external
        /// plates, and emergency security.
        /// </summary>
        Task PrepareElevGenExternalDoorAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevGenGuidsAndHooksAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevGenCabinAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevGenInternalPlateAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevGenExternalPlateAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevGenEmergencySecurityAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// Additional-work list, with the same items, flag and text arguments as the rest.
        /// </summary>
        Task PrepareElevAdditionalWorkAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// The product widget calls these three methods with false and then runs int.Parse on every
        /// item Value, so with the flag off each item they add must carry a numeric value.
        /// </summary>
        Task PrepareElevStageTypesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevStopTypesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        Task PrepareElevDoorTypesAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
        /// <summary>
        /// Receipt report list, the last of the select-list preparers, taking the same three
        /// arguments.
        /// </summary>
        Task PrepareElevReceiptReportsAsync(IList<SelectListItem> items,
                    bool withSpecialDefaultItem = true, string defaultItemText = null);
    }
}
