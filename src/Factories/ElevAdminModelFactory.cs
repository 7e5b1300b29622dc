using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Core;
using Nop.Core.Domain.Common;
using Nop.Core.Domain.Customers;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Catalog;
using Nop.Services.Common;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Services.Media;
using Nop.Services.Security;
using Nop.Services.Stores;
using Nop.Web.Framework.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elevator admin model factory implementation
    /// </summary>
    public partial class ElevAdminModelFactory : IElevAdminModelFactory
    {
        #region Fields

        private readonly IAddressService _addressService;
        private readonly ICustomerService _customerService;
        private readonly IElevAdditionalWorkService _elevAdditionalWorkService;
        private readonly IElevArtContractCopyService _elevArtContractCopyService;
        private readonly IElevArtContractValueService _elevArtContractValueService;
        private readonly IElevArtGeneralConditionService _elevArtGeneralConditionService;
        private readonly IElevArtInstallService _elevArtInstallService;
        private readonly IElevArtIntroDuctionService _elevArtIntroDuctionService;
        private readonly IElevArtMaintenanceService _elevArtMaintenanceService;
        private readonly IElevArtOpeningService _elevArtOpeningService;
        private readonly IElevArtPreparationWorkService _elevArtPreparationWorkService;
        private readonly IElevArtPurposeOfContractService _elevArtPurposeOfContractService;
        private readonly IElevArtSupplyService _elevArtSupplyService;
        private readonly IElevArtWarrentyService _elevArtWarrentyService;
        private readonly IElevBuildTypeService _elevBuildTypeService;
        private readonly IElevChangedPartsAssayNoteService _elevChangedPartsAssayNoteService;
        private readonly IElevContractExtensionService _elevContractExtensionService;
        private readonly IElevContractService _elevContractService;
        private readonly IElevCorporationService _elevCorporationService;
        private readonly IElevDoorTypeService _elevDoorTypeService;
        private readonly IElevFinishingService _elevFinishingService;
        private readonly IElevGenCabinService _elevGenCabinService;
        private readonly IElevGenElevatorService _elevGenElevatorService;
        private readonly IElevGenEmergencySecurityService _elevGenEmergencySecurityService;
        private readonly IElevGenExternalDoorService _elevGenExternalDoorService;
        private readonly IElevGenExternalPlateService _elevGenExternalPlateService;
        private readonly IElevGenGuidsAndHookService _elevGenGuidsAndHookService;
        private readonly IElevGenInternalPlateService _elevGenInternalPlateService;
        private readonly IElevMachinePositionService _elevMachinePositionService;
        private readonly IElevMachineRoomSiteService _elevMachineRoomSiteService;
        private readonly IElevMachineTypeService _elevMachineTypeService;
        private readonly IElevMaintenanceContractService _elevMaintenanceContractService;
        private readonly IElevMaintenanceContractValueService _elevMaintenanceContractValueService;
        private readonly IElevManufactureOfService _elevManufactureOfService;
        private readonly IElevOperationDeviceService _elevOperationDeviceService;
        private readonly IElevOperationMethodService _elevOperationMethodService;
        private readonly IElevQuoteService _elevQuoteService;
        private readonly IElevReceiptReportService _elevReceiptReportService;
        private readonly IElevResumeReasonService _elevResumeReasonService;
        private readonly IElevStageDetailService _elevStageDetailService;
        private readonly IElevStageService _elevStageService;
        private readonly IElevStageTypeService _elevStageTypeService;
        private readonly IElevStatusReportService _elevStatusReportService;
        private readonly IElevStopResonService _elevStopResonService;
        private readonly IElevStopTypeService _elevStopTypeService;
        private readonly IElevTypeService _elevTypeService;
        private readonly ILocalizationService _localizationService;
        private readonly IWorkContext _workContext;

        #endregion

        #region Ctor

        public ElevAdminModelFactory(IAddressService addressService,
            ICustomerService customerService,
            IElevAdditionalWorkService elevAdditionalWorkService,
            IElevArtContractCopyService elevArtContractCopyService,
            IElevArtContractValueService elevArtContractValueService,
            IElevArtGeneralConditionService elevArtGeneralConditionService,
            IElevArtInstallService elevArtInstallService,
            IElevArtIntroDuctionService elevArtIntroDuctionService,
            IElevArtMaintenanceService elevArtMaintenanceService,
            IElevArtOpeningService elevArtOpeningService,
            IElevArtPreparationWorkService elevArtPreparationWorkService,
            IElevArtPurposeOfContractService elevArtPurposeOfContractService,
            IElevArtSupplyService elevArtSupplyService,
            IElevArtWarrentyService elevArtWarrentyService,
            IElevBuildTypeService elevBuildTypeService,
            IElevChangedPartsAssayNoteService elevChangedPartsAssayNoteService,
            IElevContractExtensionService elevContractExtensionService,
            IElevContractService elevContractService,
            IElevCorporationService elevCorporationService,
            IElevDoorTypeService elevDoorTypeService,
            IElevFinishingService elevFinishingService,
            IElevGenCabinService elevGenCabinService,
            IElevGenElevatorService elevGenElevatorService,
            IElevGenEmergencySecurityService elevGenEmergencySecurityService,
            IElevGenExternalDoorService elevGenExternalDoorService,
            IElevGenExternalPlateService elevGenExternalPlateService,
            IElevGenGuidsAndHookService elevGenGuidsAndHookService,
            IElevGenInternalPlateService elevGenInternalPlateService,
            IElevMachinePositionService elevMachinePositionService,
            IElevMachineRoomSiteService elevMachineRoomSiteService,
            IElevMachineTypeService elevMachineTypeService,
            IElevMaintenanceContractService elevMaintenanceContractService,
            IElevMaintenanceContractValueService elevMaintenanceContractValueService,
            IElevManufactureOfService elevManufactureOfService,
            IElevOperationDeviceService elevOperationDeviceService,
            IElevOperationMethodService elevOperationMethodService,
            IElevQuoteService elevQuoteService,
            IElevReceiptReportService elevReceiptReportService,
            IElevResumeReasonService elevResumeReasonService,
            IElevStageDetailService elevStageDetailService,
            IElevStageService elevStageService,
            IElevStageTypeService elevStageTypeService,
            IElevStatusReportService elevStatusReportService,
            IElevStopResonService elevStopResonService,
            IElevStopTypeService elevStopTypeService,
            IElevTypeService elevTypeService,
            ILocalizationService localizationService,
            IWorkContext workContext)
        {
            _addressService = addressService;
            _customerService = customerService;
            _elevAdditionalWorkService = elevAdditionalWorkService;
            _elevArtContractCopyService = elevArtContractCopyService;
            _elevArtContractValueService = elevArtContractValueService;
            _elevArtGeneralConditionService = elevArtGeneralConditionService;
            _elevArtInstallService = elevArtInstallService;
            _elevArtIntroDuctionService = elevArtIntroDuctionService;
            _elevArtMaintenanceService = elevArtMaintenanceService;
            _elevArtOpeningService = elevArtOpeningService;
            _elevArtPreparationWorkService = elevArtPreparationWorkService;
            _elevArtPurposeOfContractService = elevArtPurposeOfContractService;
            _elevArtSupplyService = elevArtSupplyService;
            _elevArtWarrentyService = elevArtWarrentyService;
            _elevBuildTypeService = elevBuildTypeService;
            _elevChangedPartsAssayNoteService = elevChangedPartsAssayNoteService;
            _elevContractExtensionService = elevContractExtensionService;
            _elevContractService = elevContractService;
            _elevCorporationService = elevCorporationService;
            _elevDoorTypeService = elevDoorTypeService;
            _elevFinishingService = elevFinishingService;
            _elevGenCabinService = elevGenCabinService;
            _elevGenElevatorService = elevGenElevatorService;
            _elevGenEmergencySecurityService = elevGenEmergencySecurityService;
            _elevGenExternalDoorService = elevGenExternalDoorService;
            _elevGenExternalPlateService = elevGenExternalPlateService;
            _elevGenGuidsAndHookService = elevGenGuidsAndHookService;
            _elevGenInternalPlateService = elevGenInternalPlateService;
            _elevMachinePositionService = elevMachinePositionService;
            _elevMachineRoomSiteService = elevMachineRoomSiteService;
            _elevMachineTypeService = elevMachineTypeService;
            _elevMaintenanceContractService = elevMaintenanceContractService;
            _elevMaintenanceContractValueService = elevMaintenanceContractValueService;
            _elevManufactureOfService = elevManufactureOfService;
            _elevOperationDeviceService = elevOperationDeviceService;
            _elevOperationMethodService = elevOperationMethodService;
            _elevQuoteService = elevQuoteService;
            _elevReceiptReportService = elevReceiptReportService;
            _elevResumeReasonService = elevResumeReasonService;
            _elevStageDetailService = elevStageDetailService;
            _elevStageService = elevStageService;
            _elevStageTypeService = elevStageTypeService;
            _elevStatusReportService = elevStatusReportService;
            _elevStopResonService = elevStopResonService;
            _elevStopTypeService = elevStopTypeService;
            _elevTypeService = elevTypeService;
            _localizationService = localizationService;
            _workContext = workContext;
        }

        #endregion

        /// <summary>
        /// Prepare available default items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <param name="defaultItemValue">Default item value</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        protected virtual async Task PrepareDefaultItemAsync(IList<SelectListItem> items, bool withSpecialDefaultItem,
            string defaultItemText = null, string defaultItemValue = "0")
        {
            // Every Prepare method below fills the list first and then calls this, so the default
            // entry ends up above the loaded rows instead of being pushed down by them.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Both branches of the condition name the same resource key, so the fallback text does
            // not depend on withSpecialDefaultItem.
            var resId = withSpecialDefaultItem ? "Admin.Plugin.FenriNia.Eevator.Report.Chart.Fields.ChartName" : "Admin.Plugin.FenriNia.Eevator.Report.Chart.Fields.ChartName";

            // The resource lookup runs only when the caller passed no text; an explicit text, even
            // an empty string, is kept as given.
            defaultItemText ??= await _localizationService.GetResourceAsync(resId);

            // The default entry goes to index 0 when it is requested. Entries already in the list
            // move down one place. It posts back defaultItemValue, "0" unless the caller passes
            // another value.
            if (withSpecialDefaultItem)
                items.Insert(0, new SelectListItem { Text = defaultItemText, Value = defaultItemValue });
        }

        #region  General
        /// <summary>
        /// Prepare available status report items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevStatusReportAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            // A null list is rejected before any data is loaded, so nothing is fetched for a bad
            // call.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Each status row becomes one entry whose value is its ID as a string, the value the
            // form posts back.
            foreach (var pc in await _elevStatusReportService.GetAllElevStatusReportsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Title).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists external door options: one entry per row, localized Name as text, and the default
        /// entry on top.
        /// </summary>
        public virtual async Task PrepareElevGenExternalDoorAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenExternalDoorService.GetAllElevGenExternalDoorsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists guide and hook options in the same shape: ID as value, localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenGuidsAndHooksAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenGuidsAndHookService.GetAllElevGenGuidsAndHooksAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists cabin options: ID as value, localized Name as text, and the default entry first.
        /// </summary>
        public virtual async Task PrepareElevGenCabinAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenCabinService.GetAllElevGenCabinsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists internal plate options in the same shape as the other general part lists.
        /// </summary>
        public virtual async Task PrepareElevGenInternalPlateAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenInternalPlateService.GetAllElevGenInternalPlatesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists external plate options: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenExternalPlateAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenExternalPlateService.GetAllElevGenExternalPlatesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists emergency and security options: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenEmergencySecurityAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenEmergencySecurityService.GetAllElevGenEmergencySecuritysAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists additional work rows: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevAdditionalWorkAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevAdditionalWorkService.GetAllElevAdditionalWorksAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available elevator type items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            // An empty source table still yields one entry, the default item.
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevTypeService.GetAllElevTypesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available receipt report items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevReceiptReportsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevReceiptReportService.GetAllElevReceiptReportsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Title, _workContext.GetWorkingLanguageAsync().Result.Id).Result,
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists elevator rows: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevGenElevatorAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevGenElevatorService.GetAllElevGenElevatorsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available maintenance contract value items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevMaintenanceContractValueAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in _elevMaintenanceContractValueService.GetAllElevMaintenanceContractValuesAsync().Result)
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available corporation items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevCorporationAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevCorporationService.GetAllElevCorporationsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available stage items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevStageAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Stages are listed in the order the service returns them. No sorting is applied here.
            foreach (var pc in await _elevStageService.GetAllElevStagesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Restricts stage details to those whose ElevStageId equals elevStageId.
        /// </summary>
        public virtual async Task PrepareElevStageDetailForParentElevStageAsync(IList<SelectListItem> items, int elevStageId, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            var esds = await _elevStageDetailService.GetElevStageDetailsAsync();
            // All stage details are loaded, then filtered in memory by parent stage. An id with no
            // details yields a list holding only the default entry.
            foreach (var pc in esds.ToList().Where(x => x.ElevStageId == elevStageId))
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(await _elevStageTypeService.GetElevStageTypeByIdAsync(pc.ElevStageTypeId), x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists every stage detail regardless of its parent stage.
        /// </summary>
        public virtual async Task PrepareElevStageDetailAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevStageDetailService.GetElevStageDetailsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(await _elevStageTypeService.GetElevStageTypeByIdAsync(pc.ElevStageTypeId), x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available resume reason items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevResumeResonAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Resume reasons use the localized Name as text.
            foreach (var pc in await _elevResumeReasonService.GetAllElevResumeReasonsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available address items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevAddressAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Core nop entities expose Id, while the plugin entities elsewhere in this class
            // expose ID.
            foreach (var pc in await _addressService.GetAllAddressesAsync())
            {
                // Only addresses whose Company field equals this exact literal are listed. The
                // comparison is case-sensitive, and all other addresses are loaded and then
                // discarded.
                if (pc.Company == "cs")
                    items.Add(new SelectListItem
                    {
                        Value = pc.Id.ToString(),
                        Text = pc.Address1
                    });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists assay notes for changed parts: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevAssayNoteAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevChangedPartsAssayNoteService.GetAllElevChangedPartsAssayNotesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Note).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Checks whether the customer has an employee role
        /// </summary>
        /// <param name="customer">Customer</param>
        /// <returns>True when the customer is an employee</returns>
        public bool IsEmployee(Core.Domain.Customers.Customer customer)
        {
            // This blocks on the role lookup, and the call runs once for every customer passed in
            // from the two Get...OnlyAsync methods.
            var role = _customerService.GetCustomerRolesAsync(customer).Result;

            // This is an ordinal, case-sensitive substring test over the role names. It matches
            // "Employee", "employee" and any longer name that contains it, such as "Employees".
            // One matching role is enough, and a customer with no roles is not an employee.
            return role.Any(r => r.Name.Contains("mployee"));
        }

        /// <summary>
        /// Lists employees from the fixed id set with the email as text, including any with a null
        /// email.
        /// </summary>
        public virtual async Task PrepareEmployeesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // The value is the customer id and the text is the email.
            foreach (var pc in await GetEmployeesOnlyAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = pc.Email
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists non-employee customers from the fixed id set that have an email.
        /// </summary>
        public virtual async Task PrepareCustomersAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {

            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await GetCustomersOnlyAsync())
            {
                // Customers without an email are skipped because the email is the only visible
                // text of an entry. PrepareEmployeesAsync has no such filter.
                if (pc.Email != null)
                    items.Add(new SelectListItem
                    {
                        Value = pc.Id.ToString(),
                        Text = pc.Email
                    });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }



        /// <summary>
        /// Returns the non-employee customers from the fixed id set, in the order the service
        /// returns them.
        /// </summary>
        public virtual async Task<IList<Core.Domain.Customers.Customer>> GetCustomersOnlyAsync()
        {
            List<Nop.Core.Domain.Customers.Customer> ret = new();

            // Only the customers with these fixed ids are considered. Ids that do not resolve are
            // simply missing from the result, and no error is raised.
            IList<Core.Domain.Customers.Customer> customers = await _customerService.GetCustomersByIdsAsync(new int[] { 3, 329, 330, 4, 6 });

            foreach (Core.Domain.Customers.Customer customer in customers)
            {
                // This split mirrors GetEmployeesOnlyAsync over the same id set, so each found
                // customer lands in exactly one of the two lists.
                if (!IsEmployee(customer))
                    ret.Add(customer);
            }
            return ret;
        }

        /// <summary>
        /// Returns the customers from the fixed id set who hold a role whose name contains
        /// "mployee".
        /// </summary>
        public virtual async Task<IList<Core.Domain.Customers.Customer>> GetEmployeesOnlyAsync()
        {
            List<Nop.Core.Domain.Customers.Customer> ret = new();

            // This id set must stay identical to the one in GetCustomersOnlyAsync, or the two
            // lists stop being complementary.
            IList<Core.Domain.Customers.Customer> customers = await _customerService.GetCustomersByIdsAsync(new int[] { 3, 329, 330, 4, 6 });

            foreach (Core.Domain.Customers.Customer customer in customers)
            {
                if (IsEmployee(customer))
                    ret.Add(customer);
            }
            return ret;
        }

        /// <summary>
        /// Prepare available quote items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareElevQuotesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevQuoteService.GetAllElevQuotesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.QuoteId).Result + " --> " + pc.Title,
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available opening items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareOpeningsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Contract article lists from here down share one shape: ID as value, localized Name
            // as text, and the default entry first.
            foreach (var pc in await _elevArtOpeningService.GetAllElevArtOpeningsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available introduction items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareIntroDuctionsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtIntroDuctionService.GetAllElevArtIntroDuctionsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available purpose of contract items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PreparePurposeOfContractsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtPurposeOfContractService.GetAllElevArtPurposeOfContractsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available supply items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareSuppliesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtSupplyService.GetAllElevArtSupplysAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available install items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareInstallsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtInstallService.GetAllElevArtInstallAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available contract value items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareContractValuesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtContractValueService.GetAllElevArtContractValuesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available warranty items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareWarrentiesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtWarrentyService.GetAllElevArtWarrentysAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available maintenance items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareMaintenancesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtMaintenanceService.GetAllElevArtMaintenancesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available preparation work items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PreparePreparationWorksAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtPreparationWorkService.GetAllElevArtPreparationWorksAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available general condition items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareGeneralConditionsAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtGeneralConditionService.GetAllElevArtGeneralConditionsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Prepare available contract copy items
        /// </summary>
        /// <param name="items">Available items</param>
        /// <param name="withSpecialDefaultItem">Whether a special default item is requested</param>
        /// <param name="defaultItemText">Default item text; pass null to use the default resource text</param>
        /// <returns>A task that represents the asynchronous operation</returns>
        public virtual async Task PrepareContractCopiesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevArtContractCopyService.GetAllElevArtContractCopysAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists machine positions: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevMachinePositionAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevMachinePositionService.GetAllElevMachinePositionsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists machine room sites: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevMachineRoomSiteAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevMachineRoomSiteService.GetAllElevMachineRoomSitesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Maintenance contracts show their localized Name.
        /// </summary>
        public virtual async Task PrepareElevMaintenanceContractAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevMaintenanceContractService.GetAllElevMaintenanceContractsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Title).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual async Task PrepareElevContractAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevContractService.GetAllElevContractsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.ContractNum).Result + " --- " + _localizationService.GetLocalizedAsync(pc, x => x.Title).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists contract extensions: ID as value and localized Title as text.
        /// </summary>
        public virtual async Task PrepareElevContractExtensionAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevContractExtensionService.GetAllElevContractExtensionsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Title).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists operation devices: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevOperationDeviceAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevOperationDeviceService.GetAllElevOperationDevicesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists operation methods: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevOperationMethodAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevOperationMethodService.GetAllElevOperationMethodsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists the "manufacture of" rows: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevManufactureOfAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevManufactureOfService.GetAllElevManufactureOfsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual async Task PrepareElevBuildTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevBuildTypeService.GetAllElevBuildTypesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        public virtual async Task PrepareElevMachineTypeAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevMachineTypeService.GetAllElevMachineTypesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Stage types come from the visibility-filtered helper instead of a direct service call,
        /// so hidden types never appear.
        /// </summary>
        public virtual async Task PrepareElevStageTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // The helper returns entries with only Value filled, so the text is resolved below.
            var items2 = await GetElevStageListAsync(false);

            foreach (var pc in items2)
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Value,
                    Text = _localizationService.GetLocalizedAsync(_elevStageTypeService.GetElevStageTypeByIdAsync(int.Parse(pc.Value)).Result, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }


        /// <summary>
        /// Stop types likewise come from the filtered helper, so hidden stop types are left out.
        /// </summary>
        public virtual async Task PrepareElevStopTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            // Only visible stop types are listed. Their text is resolved below in the current
            // working language.
            var items2 = await GetElevStopTypeListAsync(false);

            foreach (var pc in items2)
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Value,
                    Text = _localizationService.GetLocalizedAsync(_elevStopTypeService.GetElevStopTypeByIdAsync(int.Parse(pc.Value)).Result, x => x.Name, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Get stage type list to add to drop down
        /// </summary>
        /// <param name="showHidden">A value indicating whether to include the hidden records</param>
        /// <returns>List of stage types</returns>
        protected virtual async Task<List<SelectListItem>> GetElevStageListAsync(bool showHidden = true)
        {
            // Stage types have no visibility flag, so every stage type is returned.
            var query = from c in await _elevStageTypeService.GetAllElevStageTypesAsync()
                        select new SelectListItem
                        {
                            // Text is left unset on purpose. Callers fill it from the localized
                            // entity.
                            Value = c.Id.ToString()
                        };

            //prepare available stage type items
            var items = query.ToList();
            return items;
        }

        /// <summary>
        /// Get stop type list to add to drop down
        /// </summary>
        /// <param name="showHidden">A value indicating whether to include the hidden records</param>
        /// <returns>List of stop types</returns>
        protected virtual async Task<List<SelectListItem>> GetElevStopTypeListAsync(bool showHidden = true)
        {
            // The same visibility rule as the stage type helper, applied to stop types.
            var query = from c in await _elevStopTypeService.GetAllElevStopTypesAsync()
                        select new SelectListItem
                        {
                            // Text stays unset here too. PrepareElevStopTypesAsync localizes it.
                            Value = c.Id.ToString()
                        };

            //prepare available stop type items
            var items = query.ToList();
            return items;
        }

        /// <summary>
        /// Door types are localized for the current working language.
        /// </summary>
        public virtual async Task PrepareElevDoorTypesAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevDoorTypeService.GetAllElevDoorTypesAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Stop reasons are localized for the current working language.
        /// </summary>
        public virtual async Task PrepareElevStopResonAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevStopResonService.GetAllElevStopResonsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name, _workContext.GetWorkingLanguageAsync().Result.Id).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }

        /// <summary>
        /// Lists finishing options: ID as value and localized Name as text.
        /// </summary>
        public virtual async Task PrepareElevFinishingAsync(IList<SelectListItem> items, bool withSpecialDefaultItem = true, string defaultItemText = null)
        {
            if (items == null)
                throw new ArgumentNullException(nameof(items));

            foreach (var pc in await _elevFinishingService.GetAllElevFinishingsAsync())
            {
                items.Add(new SelectListItem
                {
                    Value = pc.Id.ToString(),
                    Text = _localizationService.GetLocalizedAsync(pc, x => x.Name).Result
                });
            }

            //insert special item for the default value
            await PrepareDefaultItemAsync(items, withSpecialDefaultItem, defaultItemText);
        }
        #endregion
    }
}
