/*
 * Registers the plugin's services, model factories and supporting classes with the dependency
 * injection container at application startup. Controllers and other components can then receive
 * them as constructor parameters. ConfigureServices does all the work, and every entry uses scoped
 * lifetime: one instance per request scope, shared by every consumer within that scope. Configure
 * adds no middleware. nopCommerce runs startup classes in ascending Order, so this registration
 * runs after those with a lower value.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Nop.Core.Infrastructure;
using Nop.Plugin.FenriNia.Eevator.Factories;
using Nop.Plugin.FenriNia.Eevator.Services;

namespace Nop.Plugin.FenriNia.Eevator.Infrastructure
{
    /// <summary>
    /// Represents object for the configuring services on application startup
    /// </summary>
    public class SupportRequestsStartup : INopStartup
    {
        /// <summary>
        /// Add and configure any of the middleware
        /// </summary>
        /// <param name="services">Collection of service descriptors</param>
        /// <param name="configuration">Configuration of the application</param>
        public void ConfigureServices(IServiceCollection services, IConfiguration configuration)
        {
            // With AddScoped, every consumer of IElevAdditionalWorkDetailService within one web
            // request gets the same object, and each new request gets a new one. At the end of the
            // scope the container disposes the instance if it implements IDisposable.
            services.AddScoped<IElevAdditionalWorkDetailService, ElevAdditionalWorkDetailService>();
            // The container builds each implementation through its constructor, resolving every
            // parameter in turn. A parameter type registered neither here nor by the host makes
            // resolution throw InvalidOperationException the first time the service is requested.
            services.AddScoped<IElevAdditionalWorkService, ElevAdditionalWorkService>();
            services.AddScoped<IElevArtContractCopyService, ElevArtContractCopyService>();
            services.AddScoped<IElevArtContractValueDetailService, ElevArtContractValueDetailService>();
            services.AddScoped<IElevArtContractValueService, ElevArtContractValueService>();
            services.AddScoped<IElevArtGeneralConditionDetailService, ElevArtGeneralConditionDetailService>();
            services.AddScoped<IElevArtGeneralConditionService, ElevArtGeneralConditionService>();
            services.AddScoped<IElevArtInstallService, ElevArtInstallService>();
            services.AddScoped<IElevArtIntroDuctionService, ElevArtIntroDuctionService>();
            services.AddScoped<IElevArtMaintenanceService, ElevArtMaintenanceService>();
            services.AddScoped<IElevArtOpeningService, ElevArtOpeningService>();
            services.AddScoped<IElevArtPreparationWorkDetailService, ElevArtPreparationWorkDetailService>();
            services.AddScoped<IElevArtPreparationWorkService, ElevArtPreparationWorkService>();
            services.AddScoped<IElevArtPurposeOfContractService, ElevArtPurposeOfContractService>();
            services.AddScoped<IElevArtSupplyService, ElevArtSupplyService>();
            services.AddScoped<IElevArtWarrentyService, ElevArtWarrentyService>();
            // Each interface is registered once in this method, so the order of these lines does
            // not change what gets injected. A second AddScoped for an interface already listed
            // would make the later line win for a single injected dependency. Both registrations
            // would then appear when an IEnumerable of that interface is requested.
            services.AddScoped<IElevBankService, ElevBankService>();
            services.AddScoped<IElevBuildTypeService, ElevBuildTypeService>();
            services.AddScoped<IElevChangedPartsAssayDetailService, ElevChangedPartsAssayDetailService>();
            services.AddScoped<IElevChangedPartsAssayNoteDetailService, ElevChangedPartsAssayNoteDetailService>();
            services.AddScoped<IElevChangedPartsAssayNoteService, ElevChangedPartsAssayNoteService>();
            services.AddScoped<IElevChangedPartsAssayService, ElevChangedPartsAssayService>();
            services.AddScoped<IElevContractExtensionService, ElevContractExtensionService>();
            services.AddScoped<IElevContractExtensionValueInstallmentsService, ElevContractExtensionValueInstallmentsService>();
            services.AddScoped<IElevContractExtensionValueService, ElevContractExtensionValueService>();
            services.AddScoped<IElevContractService, ElevContractService>();
            services.AddScoped<IElevCorporationService, ElevCorporationService>();
            services.AddScoped<IElevDismissalNoticeDetailService, ElevDismissalNoticeDetailService>();
            services.AddScoped<IElevDismissalNoticeService, ElevDismissalNoticeService>();
            services.AddScoped<IElevDoorTypeService, ElevDoorTypeService>();
            services.AddScoped<IElevFinishingService, ElevFinishingService>();
            services.AddScoped<IElevGenCabinProductService, ElevGenCabinProductService>();
            services.AddScoped<IElevGenCabinService, ElevGenCabinService>();
            // The general elevator service and its part services (cabin, emergency security,
            // doors, plates, guides and hooks) are independent registrations. Each part service
            // can be injected on its own without the elevator service.
            services.AddScoped<IElevGenElevatorService, ElevGenElevatorService>();
            services.AddScoped<IElevGenEmergencySecurityProductService, ElevGenEmergencySecurityProductService>();
            services.AddScoped<IElevGenEmergencySecurityService, ElevGenEmergencySecurityService>();
            services.AddScoped<IElevGenExternalDoorService, ElevGenExternalDoorService>();
            services.AddScoped<IElevGenExternalPlateService, ElevGenExternalPlateService>();
            services.AddScoped<IElevGenGuidsAndHookProductService, ElevGenGuidsAndHookProductService>();
            services.AddScoped<IElevGenGuidsAndHookService, ElevGenGuidsAndHookService>();
            services.AddScoped<IElevGenInternalPlateService, ElevGenInternalPlateService>();
            services.AddScoped<IElevMachinePositionService, ElevMachinePositionService>();
            services.AddScoped<IElevMachineRoomSiteService, ElevMachineRoomSiteService>();
            services.AddScoped<IElevMachineTypeService, ElevMachineTypeService>();
            services.AddScoped<IElevMaintenanceCardService, ElevMaintenanceCardService>();
            services.AddScoped<IElevMaintenanceContractService, ElevMaintenanceContractService>();
            services.AddScoped<IElevMaintenanceContractValueDetailService, ElevMaintenanceContractValueDetailService>();
            services.AddScoped<IElevMaintenanceContractValueService, ElevMaintenanceContractValueService>();
            services.AddScoped<IElevManufactureOfService, ElevManufactureOfService>();
            services.AddScoped<IElevMaterialRequestDetailService, ElevMaterialRequestDetailService>();
            services.AddScoped<IElevMaterialRequestService, ElevMaterialRequestService>();
            services.AddScoped<IElevOperationDeviceService, ElevOperationDeviceService>();
            services.AddScoped<IElevOperationMethodService, ElevOperationMethodService>();
            services.AddScoped<IElevQuoteService, ElevQuoteService>();
            services.AddScoped<IElevReceiptReportPledgeService, ElevReceiptReportPledgeService>();
            services.AddScoped<IElevReceiptReportService, ElevReceiptReportService>();
            services.AddScoped<IElevResumeReasonService, ElevResumeReasonService>();
            services.AddScoped<IElevStageDetailService, ElevStageDetailService>();
            services.AddScoped<IElevStageMaterialsRequisitionDetailService, ElevStageMaterialsRequisitionDetailService>();
            services.AddScoped<IElevStageMaterialsRequisitionService, ElevStageMaterialsRequisitionService>();
            services.AddScoped<IElevStageResumeService, ElevStageResumeService>();
            services.AddScoped<IElevStageService, ElevStageService>();
            services.AddScoped<IElevStageStopService, ElevStageStopService>();
            services.AddScoped<IElevStageTypeService, ElevStageTypeService>();
            services.AddScoped<IElevStatusReportChangedItemService, ElevStatusReportChangedItemService>();
            services.AddScoped<IElevStatusReportService, ElevStatusReportService>();
            services.AddScoped<IElevStopResonService, ElevStopResonService>();
            services.AddScoped<IElevStopTypeService, ElevStopTypeService>();
            services.AddScoped<IElevTypeService, ElevTypeService>();
            services.AddScoped<IElevWarrantyCardService, ElevWarrantyCardService>();
            services.AddScoped<IElevWarrantyMaintenanceCertificateService, ElevWarrantyMaintenanceCertificateService>();
            // SqlQueryBuilder is registered under its own class type with no interface. Consumers
            // must ask for SqlQueryBuilder itself, and it cannot be swapped for another
            // implementation without changing them.
            services.AddScoped<SqlQueryBuilder>();
            // The message token provider is likewise registered as a concrete scoped class. It is
            // only found by requesting that exact type.
            services.AddScoped<SupportRequestsMessageTokenProvider>();
            // Customer import follows the interface-to-class pattern, so a test or alternate
            // implementation can replace it by registering a different class for
            // ICustomerImportService.
            services.AddScoped<ICustomerImportService, CustomerImportService>();
            // The registration key is the closed type IConsumer<ModelReceivedEvent<BaseNopModel>>.
            // The container hands out WidgetModelReceivedConsumer only when that exact service
            // type is requested. A request for a consumer of an event typed on a derived model
            // class is a different service type and does not resolve it.
            services.AddScoped<Nop.Services.Events.IConsumer<Nop.Web.Framework.Events.ModelReceivedEvent<Nop.Web.Framework.Models.BaseNopModel>>, WidgetModelReceivedConsumer>();

            // Model factories are registered in the same scoped way. A factory that takes any of
            // the services above in its constructor gets the same instances as the controller in
            // that request. Because all of these are scoped, none of them may be injected into a
            // singleton; with scope validation on, the container rejects that when resolving.
            services.AddScoped<IElevAdminModelFactory, ElevAdminModelFactory>();
            // The bank factory sits outside the grouped sections below but follows the same
            // interface-to-class rule.
            services.AddScoped<IElevBankModelFactory, ElevBankModelFactory>();
            // I12: installation stages, stage stops/resumes, materials requisitions, material requests, additional work
            services.AddScoped<IElevStageModelFactory, ElevStageModelFactory>();
            // Stop, resume, materials-requisition, material-request and additional-work factories
            // each have their own interface. A controller asks only for the factory it needs, and
            // replacing one does not touch the others.
            services.AddScoped<IElevStageStopModelFactory, ElevStageStopModelFactory>();
            services.AddScoped<IElevStageResumeModelFactory, ElevStageResumeModelFactory>();
            services.AddScoped<IElevStageMaterialsRequisitionModelFactory, ElevStageMaterialsRequisitionModelFactory>();
            services.AddScoped<IElevMaterialRequestModelFactory, ElevMaterialRequestModelFactory>();
            services.AddScoped<IElevAdditionalWorkModelFactory, ElevAdditionalWorkModelFactory>();
            // I5: lookup lists (build type, machine position, machine room site, machine type, operation device, operation method, finishing, elevator type, stop reason, corporation)
            services.AddScoped<IElevBuildTypeModelFactory, ElevBuildTypeModelFactory>();
            // The lookup-list factories are one per lookup type, so changing how one list is built
            // leaves the others unaffected.
            services.AddScoped<IElevMachinePositionModelFactory, ElevMachinePositionModelFactory>();
            services.AddScoped<IElevMachineRoomSiteModelFactory, ElevMachineRoomSiteModelFactory>();
            services.AddScoped<IElevMachineTypeModelFactory, ElevMachineTypeModelFactory>();
            services.AddScoped<IElevOperationDeviceModelFactory, ElevOperationDeviceModelFactory>();
            services.AddScoped<IElevOperationMethodModelFactory, ElevOperationMethodModelFactory>();
            services.AddScoped<IElevFinishingModelFactory, ElevFinishingModelFactory>();
            services.AddScoped<IElevTypeModelFactory, ElevTypeModelFactory>();
            services.AddScoped<IElevStopResonModelFactory, ElevStopResonModelFactory>();
            services.AddScoped<IElevCorporationModelFactory, ElevCorporationModelFactory>();
            // I7: elevators and their parts, door types, stop types, stage types
            services.AddScoped<IElevGenElevatorModelFactory, ElevGenElevatorModelFactory>();
            services.AddScoped<IElevGenCabinModelFactory, ElevGenCabinModelFactory>();
            services.AddScoped<IElevGenEmergencySecurityModelFactory, ElevGenEmergencySecurityModelFactory>();
            services.AddScoped<IElevGenExternalDoorModelFactory, ElevGenExternalDoorModelFactory>();
            services.AddScoped<IElevGenExternalPlateModelFactory, ElevGenExternalPlateModelFactory>();
            services.AddScoped<IElevGenGuidsAndHookModelFactory, ElevGenGuidsAndHookModelFactory>();
            services.AddScoped<IElevGenInternalPlateModelFactory, ElevGenInternalPlateModelFactory>();
            // Door, stop and stage type factories appear among the elevator-part factories but are
            // registered like the rest, one interface to one class.
            services.AddScoped<IElevDoorTypeModelFactory, ElevDoorTypeModelFactory>();
            services.AddScoped<IElevStopTypeModelFactory, ElevStopTypeModelFactory>();
            services.AddScoped<IElevStageTypeModelFactory, ElevStageTypeModelFactory>();
            // I6: contract article templates
            services.AddScoped<IElevArtContractCopyModelFactory, ElevArtContractCopyModelFactory>();
            // Contract-article factories pair one-to-one with the article services registered
            // earlier under matching names.
            services.AddScoped<IElevArtGeneralConditionModelFactory, ElevArtGeneralConditionModelFactory>();
            services.AddScoped<IElevArtInstallModelFactory, ElevArtInstallModelFactory>();
            services.AddScoped<IElevArtIntroDuctionModelFactory, ElevArtIntroDuctionModelFactory>();
            services.AddScoped<IElevArtMaintenanceModelFactory, ElevArtMaintenanceModelFactory>();
            services.AddScoped<IElevArtOpeningModelFactory, ElevArtOpeningModelFactory>();
            services.AddScoped<IElevArtPreparationWorkModelFactory, ElevArtPreparationWorkModelFactory>();
            services.AddScoped<IElevArtPurposeOfContractModelFactory, ElevArtPurposeOfContractModelFactory>();
            services.AddScoped<IElevArtSupplyModelFactory, ElevArtSupplyModelFactory>();
            services.AddScoped<IElevArtWarrentyModelFactory, ElevArtWarrentyModelFactory>();
            // I9: contract values and instalments, contract extensions and their values
            services.AddScoped<IElevArtContractValueModelFactory, ElevArtContractValueModelFactory>();
            // Contract extensions and their values have separate factories, matching the separate
            // services for extensions, values and instalments above.
            services.AddScoped<IElevContractExtensionModelFactory, ElevContractExtensionModelFactory>();
            services.AddScoped<IElevContractExtensionValueModelFactory, ElevContractExtensionValueModelFactory>();
            // I11: changed-parts assays and their notes, status reports, dismissal notices, receipt reports
            services.AddScoped<IElevChangedPartsAssayModelFactory, ElevChangedPartsAssayModelFactory>();
            services.AddScoped<IElevChangedPartsAssayNoteModelFactory, ElevChangedPartsAssayNoteModelFactory>();
            services.AddScoped<IElevStatusReportModelFactory, ElevStatusReportModelFactory>();
            services.AddScoped<IElevDismissalNoticeModelFactory, ElevDismissalNoticeModelFactory>();
            services.AddScoped<IElevReceiptReportModelFactory, ElevReceiptReportModelFactory>();
            // I8: quotes and installation contracts
            services.AddScoped<IElevQuoteModelFactory, ElevQuoteModelFactory>();
            services.AddScoped<IElevContractModelFactory, ElevContractModelFactory>();
            // I10: maintenance cards, maintenance contracts and their values, warranty certificates
            services.AddScoped<IElevMaintenanceCardModelFactory, ElevMaintenanceCardModelFactory>();
            // The maintenance contract and maintenance contract value factories are separate
            // entries, mirroring their separate services.
            services.AddScoped<IElevMaintenanceContractModelFactory, ElevMaintenanceContractModelFactory>();
            services.AddScoped<IElevMaintenanceContractValueModelFactory, ElevMaintenanceContractValueModelFactory>();
            services.AddScoped<IElevWarrantyMaintenanceCertificateModelFactory, ElevWarrantyMaintenanceCertificateModelFactory>();
            // The maintenance message service is placed with the factories but is an ordinary
            // scoped service, resolved by its interface like the others.
            services.AddScoped<IMaintenanceMessageService, MaintenanceMessageService>();
            // EevatorReportStorage is registered under DevExpress's ReportStorageWebExtension base
            // class. DevExpress reporting resolves that base type from the container, so this
            // class decides where report layouts are loaded from and saved to.
            services.AddScoped<DevExpress.XtraReports.Web.Extensions.ReportStorageWebExtension, Reports.EevatorReportStorage>();
        }

        /// <summary>
        /// Configure the using of added middleware
        /// </summary>
        /// <param name="application">Builder for configuring an application's request pipeline</param>
        public void Configure(IApplicationBuilder application)
        {
        }

        /// <summary>
        /// Gets order of this startup configuration implementation
        /// </summary>
        public int Order => 3000; //start as late as possible in order to set routes at last
    }
}
