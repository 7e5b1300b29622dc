/*
 * Registers AutoMapper type maps between the plugin's entity classes and its admin view models.
 * One mapper call can then copy an entity into a model for display, or a posted model onto an
 * entity. Almost every pair gets two one-way maps, one per direction. The cabin-product,
 * stop-type-product and stage-type-product links and the core catalog Product are mapped only from
 * entity to model. All maps are declared in the constructor, because a Profile records its
 * CreateMap calls as it is constructed. The profile reports order 1 for sorting among other
 * ordered profiles.
 */
using AutoMapper;
using Nop.Core.Infrastructure.Mapper;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Infrastructure
{
    /// <summary>
    /// Represents AutoMapper configuration for plugin models
    /// </summary>
    public class MapperConfiguration : Profile, IOrderedMapperProfile
    {
        #region Ctor

        /// <summary>
        /// Every map here relies on AutoMapper's default conventions, with no member ignored or
        /// customised. Each destination member is filled from a source member with the same name,
        /// or from a flattened path such as Product plus Name for ProductName. A destination member
        /// with no match keeps its current or default value. Renaming a property on only one side
        /// therefore stops these maps from copying it.
        /// </summary>
        public MapperConfiguration()
        {
            // CreateMap works in one direction only and no ReverseMap is used. That is why each
            // pair below is written as two lines, entity to model and then model to entity.
            CreateMap<elev_bank, ElevBankModel>();
            // Model-to-entity maps copy every matching property, the identifier included. Mapping
            // a posted model onto an entity loaded from storage overwrites those fields with
            // whatever the model carries, including 0 or null.
            CreateMap<ElevBankModel, elev_bank>();

            // I12: installation stages, stage stops/resumes, materials requisitions, material requests, additional work
            CreateMap<elev_stage, ElevStageModel>();
            CreateMap<ElevStageModel, elev_stage>();
            // Detail and child types need maps of their own. AutoMapper only uses a registered map
            // when it meets a member or collection element of that type inside a parent. A nested
            // complex pair that is not listed here cannot be mapped.
            CreateMap<elev_stage_detail, ElevStageDetailModel>();
            CreateMap<ElevStageDetailModel, elev_stage_detail>();
            // Stops and resumes are separate entity types, each with its own pair of maps, so a
            // change to one does not affect the other.
            CreateMap<elev_stage_stop, ElevStageStopModel>();
            CreateMap<ElevStageStopModel, elev_stage_stop>();
            CreateMap<elev_stage_resume, ElevStageResumeModel>();
            CreateMap<ElevStageResumeModel, elev_stage_resume>();
            CreateMap<elev_stage_materials_requisition, ElevStageMaterialsRequisitionModel>();
            CreateMap<ElevStageMaterialsRequisitionModel, elev_stage_materials_requisition>();
            CreateMap<elev_stage_materials_requisition_detail, ElevStageMaterialsRequisitionDetailModel>();
            CreateMap<ElevStageMaterialsRequisitionDetailModel, elev_stage_materials_requisition_detail>();
            CreateMap<elev_material_request, ElevMaterialRequestModel>();
            CreateMap<ElevMaterialRequestModel, elev_material_request>();
            CreateMap<elev_material_request_detail, ElevMaterialRequestDetailModel>();
            CreateMap<ElevMaterialRequestDetailModel, elev_material_request_detail>();
            CreateMap<elev_additional_work, ElevAdditionalWorkModel>();
            CreateMap<ElevAdditionalWorkModel, elev_additional_work>();
            CreateMap<elev_additionalwork_detail, ElevAdditionalWorkDetailModel>();
            CreateMap<ElevAdditionalWorkDetailModel, elev_additionalwork_detail>();
            // I5: lookup lists
            CreateMap<elev_build_type, ElevBuildTypeModel>();
            CreateMap<ElevBuildTypeModel, elev_build_type>();
            CreateMap<elev_machine_position, ElevMachinePositionModel>();
            CreateMap<ElevMachinePositionModel, elev_machine_position>();
            CreateMap<elev_machine_room_site, ElevMachineRoomSiteModel>();
            CreateMap<ElevMachineRoomSiteModel, elev_machine_room_site>();
            CreateMap<elev_machine_type, ElevMachineTypeModel>();
            CreateMap<ElevMachineTypeModel, elev_machine_type>();
            CreateMap<elev_operation_device, ElevOperationDeviceModel>();
            CreateMap<ElevOperationDeviceModel, elev_operation_device>();
            CreateMap<elev_operation_method, ElevOperationMethodModel>();
            CreateMap<ElevOperationMethodModel, elev_operation_method>();
            CreateMap<elev_finishing, ElevFinishingModel>();
            CreateMap<ElevFinishingModel, elev_finishing>();
            CreateMap<elev_type, ElevTypeModel>();
            CreateMap<ElevTypeModel, elev_type>();
            // The stop-reason model keeps the spelling ElevStopResonModel. Maps are keyed by the
            // generic type arguments, so the class name itself has no effect on matching.
            CreateMap<elev_stop_reason, ElevStopResonModel>();
            CreateMap<ElevStopResonModel, elev_stop_reason>();
            CreateMap<elev_corporation, ElevCorporationModel>();
            CreateMap<ElevCorporationModel, elev_corporation>();
            // I7: elevators and their parts, door types, stop types, stage types
            CreateMap<elev_gen_elevator, ElevGenElevatorModel>();
            CreateMap<ElevGenElevatorModel, elev_gen_elevator>();
            CreateMap<elev_gen_cabin, ElevGenCabinModel>();
            CreateMap<ElevGenCabinModel, elev_gen_cabin>();
            // Cabin products are mapped only from entity to model. Asking the mapper to go from
            // ElevGenCabinProductModel to elev_gen_cabin_product fails with a missing type map
            // error.
            CreateMap<elev_gen_cabin_product, ElevGenCabinProductModel>();
            CreateMap<elev_gen_emergency_security, ElevGenEmergencySecurityModel>();
            CreateMap<ElevGenEmergencySecurityModel, elev_gen_emergency_security>();
            CreateMap<elev_gen_external_door, ElevGenExternalDoorModel>();
            CreateMap<ElevGenExternalDoorModel, elev_gen_external_door>();
            CreateMap<elev_gen_external_plate, ElevGenExternalPlateModel>();
            CreateMap<ElevGenExternalPlateModel, elev_gen_external_plate>();
            CreateMap<elev_gen_guids_and_hook, ElevGenGuidsAndHookModel>();
            CreateMap<ElevGenGuidsAndHookModel, elev_gen_guids_and_hook>();
            CreateMap<elev_gen_internal_plate, ElevGenInternalPlateModel>();
            CreateMap<ElevGenInternalPlateModel, elev_gen_internal_plate>();
            CreateMap<elev_stop_type, ElevStopTypeModel>();
            CreateMap<ElevStopTypeModel, elev_stop_type>();
            // Stop-type product links are likewise mapped only from elev_product_stop_type to
            // ElevStopTypeProductModel.
            CreateMap<elev_product_stop_type, ElevStopTypeProductModel>();
            CreateMap<elev_stage_type, ElevStageTypeModel>();
            CreateMap<ElevStageTypeModel, elev_stage_type>();
            // Only entity to model is mapped here. ProductName on ProductElevStageTypeModel is
            // filled only if the entity has a ProductName member, or a Product member with a Name
            // that flattening can reach. Otherwise it stays null and has to be set after mapping.
            CreateMap<elev_product_stage_type, ProductElevStageTypeModel>();
            // The core Product and admin ProductModel are written with full type names because
            // neither namespace is imported at the top. The map is one-way and name-based, so
            // ProductModel members with no same-named Product member keep their defaults.
            CreateMap<Nop.Core.Domain.Catalog.Product, Nop.Web.Areas.Admin.Models.Catalog.ProductModel>();
            // I6: contract article templates
            CreateMap<elev_art_introduction, ElevArtIntroDuctionModel>();
            CreateMap<ElevArtIntroDuctionModel, elev_art_introduction>();
            CreateMap<elev_art_purposeofcontract, ElevArtPurposeOfContractModel>();
            CreateMap<ElevArtPurposeOfContractModel, elev_art_purposeofcontract>();
            CreateMap<elev_art_opening, ElevArtOpeningModel>();
            CreateMap<ElevArtOpeningModel, elev_art_opening>();
            CreateMap<elev_art_supply, ElevArtSupplyModel>();
            CreateMap<ElevArtSupplyModel, elev_art_supply>();
            CreateMap<elev_art_install, ElevArtInstallModel>();
            CreateMap<ElevArtInstallModel, elev_art_install>();
            CreateMap<elev_art_preparationwork, ElevArtPreparationWorkModel>();
            CreateMap<ElevArtPreparationWorkModel, elev_art_preparationwork>();
            // Preparation-work details map both ways, so each detail row can be shown and edited
            // apart from its parent preparation-work record.
            CreateMap<elev_art_preparationwork_detail, ElevArtPreparationWorkDetailModel>();
            CreateMap<ElevArtPreparationWorkDetailModel, elev_art_preparationwork_detail>();
            CreateMap<elev_art_warrenty, ElevArtWarrentyModel>();
            CreateMap<ElevArtWarrentyModel, elev_art_warrenty>();
            CreateMap<elev_art_maintenance, ElevArtMaintenanceModel>();
            CreateMap<ElevArtMaintenanceModel, elev_art_maintenance>();
            CreateMap<elev_art_generalcondition, ElevArtGeneralConditionModel>();
            CreateMap<ElevArtGeneralConditionModel, elev_art_generalcondition>();
            // General-condition details follow the same two-way pattern as the preparation-work
            // details above.
            CreateMap<elev_art_general_condition_detail, ElevArtGeneralConditionDetailModel>();
            CreateMap<ElevArtGeneralConditionDetailModel, elev_art_general_condition_detail>();
            CreateMap<elev_art_contract_copy, ElevArtContractCopyModel>();
            CreateMap<ElevArtContractCopyModel, elev_art_contract_copy>();
            // I9: contract values and instalments, contract extensions and their values
            CreateMap<elev_art_contract_value, ElevArtContractValueModel>();
            // Contract values and their detail rows map both ways. A same-named amount or date
            // property added to both classes is copied in each direction without changes here.
            CreateMap<ElevArtContractValueModel, elev_art_contract_value>();
            CreateMap<elev_art_contract_value_detail, ElevArtContractValueDetailModel>();
            CreateMap<ElevArtContractValueDetailModel, elev_art_contract_value_detail>();
            CreateMap<elev_contract_extension, ElevContractExtensionModel>();
            CreateMap<ElevContractExtensionModel, elev_contract_extension>();
            CreateMap<elev_contractextension_value, ElevContractExtensionValueModel>();
            CreateMap<ElevContractExtensionValueModel, elev_contractextension_value>();
            // Extension-value instalments are the deepest child type in this group. The entity
            // class name elev_contractextension_value_installments is used exactly as declared.
            CreateMap<elev_contractextension_value_installments, ElevContractExtensionValueInstallmentsModel>();
            CreateMap<ElevContractExtensionValueInstallmentsModel, elev_contractextension_value_installments>();
            // I11: changed-parts assays and their notes, status reports, dismissal notices, receipt reports
            CreateMap<elev_changed_parts_assay, ElevChangedPartsAssayModel>();
            CreateMap<ElevChangedPartsAssayModel, elev_changed_parts_assay>();
            // Assay details and assay notes, with their note details, are four distinct type
            // pairs. Each level of nesting needs its own two maps.
            CreateMap<elev_changed_parts_assay_detail, ElevChangedPartsAssayDetailModel>();
            CreateMap<ElevChangedPartsAssayDetailModel, elev_changed_parts_assay_detail>();
            CreateMap<elev_changed_parts_assay_note, ElevChangedPartsAssayNoteModel>();
            CreateMap<ElevChangedPartsAssayNoteModel, elev_changed_parts_assay_note>();
            CreateMap<elev_changed_parts_assay_note_detail, ElevChangedPartsAssayNoteDetailModel>();
            CreateMap<ElevChangedPartsAssayNoteDetailModel, elev_changed_parts_assay_note_detail>();
            CreateMap<elev_status_report, ElevStatusReportModel>();
            CreateMap<ElevStatusReportModel, elev_status_report>();
            CreateMap<elev_status_report_changed_item, ElevStatusReportChangedItemModel>();
            CreateMap<ElevStatusReportChangedItemModel, elev_status_report_changed_item>();
            CreateMap<elev_dismissal_notice, ElevDismissalNoticeModel>();
            CreateMap<ElevDismissalNoticeModel, elev_dismissal_notice>();
            CreateMap<elev_receipt_report, ElevReceiptReportModel>();
            CreateMap<ElevReceiptReportModel, elev_receipt_report>();
            CreateMap<elev_receipt_report_pledge, ElevReceiptReportPledgeModel>();
            CreateMap<ElevReceiptReportPledgeModel, elev_receipt_report_pledge>();
            // I8: quotes and installation contracts
            CreateMap<elev_quote, ElevQuoteModel>();
            // Quotes and installation contracts use the plain paired pattern, with no custom
            // member rules.
            CreateMap<ElevQuoteModel, elev_quote>();
            CreateMap<elev_contract, ElevContractModel>();
            CreateMap<ElevContractModel, elev_contract>();
            // I10: maintenance cards, maintenance contracts and their values, warranty certificates
            CreateMap<elev_maintenance_card, ElevMaintenanceCardModel>();
            CreateMap<ElevMaintenanceCardModel, elev_maintenance_card>();
            CreateMap<elev_maintenance_card_visits, ElevMaintenanceCardVisitsModel>();
            CreateMap<ElevMaintenanceCardVisitsModel, elev_maintenance_card_visits>();
            CreateMap<elev_maintenance_contract, ElevMaintenanceContractModel>();
            CreateMap<ElevMaintenanceContractModel, elev_maintenance_contract>();
            CreateMap<elev_maintenance_contract_condition, ElevMaintenanceContractConditionModel>();
            CreateMap<ElevMaintenanceContractConditionModel, elev_maintenance_contract_condition>();
            CreateMap<elev_maintenance_contract_value, ElevMaintenanceContractValueModel>();
            CreateMap<ElevMaintenanceContractValueModel, elev_maintenance_contract_value>();
            CreateMap<elev_maintenance_contract_value_detail, ElevMaintenanceContractValueDetailModel>();
            CreateMap<ElevMaintenanceContractValueDetailModel, elev_maintenance_contract_value_detail>();
            CreateMap<elev_warranty_maintenance_certificate, ElevWarrantyMaintenanceCertificateModel>();
            // This is the last pair. A new entity/model pair needs both of its lines added here,
            // because SupportRequestsStartup registers services and factories but declares no
            // maps.
            CreateMap<ElevWarrantyMaintenanceCertificateModel, elev_warranty_maintenance_certificate>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the order
        /// </summary>
        public int Order => 1;

        #endregion
    }
}
