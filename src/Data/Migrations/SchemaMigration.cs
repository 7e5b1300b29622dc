/*
 * Creates the plugin's database structure at installation. It first makes sure the schema named by
 * schemaName exists, then creates one table for each plugin entity type. Each table is generated
 * from its entity class through the nopCommerce TableFor extension, and any extra configuration
 * comes from that entity's builder. Because the class derives from AutoReversingMigration,
 * FluentMigrator builds the rollback from these Create expressions, so no Down method is written.
 * LocalizationMigration inserts rows into several of these tables and carries a later timestamp,
 * so this migration's timestamp must stay earlier for the tables to exist first.
 */
using FluentMigrator;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Data.Migrations;

[NopMigration("2023-08-22 12:41:38","FenriNia.Eevator base schema", MigrationProcessType.Installation)]
public partial class SchemaMigration : AutoReversingMigration
{
    #region Fields

    /// <summary>
    /// The default schema, where the plugin's repositories look for its tables
    /// </summary>
    private const string schemaName = "main";

    #endregion

    #region Methods

    /// <summary>
    /// The schema check runs before any table is created. Each entity type is listed once; listing
    /// a type twice would try to create a table that already exists and fail the migration.
    /// </summary>
    public override void Up()
    {
        // Checking first lets installation go on when the schema is already present, rather than
        // failing on a duplicate create.
        if (!Schema.Schema(schemaName).Exists())
            Create.Schema(schemaName);

        // Table names come from the entity types, so renaming an entity class changes both the
        // table it maps to and the table that LocalizationMigration's inserts target through
        // NameCompatibilityManager.
        Create.TableFor<elev_additional_work>();
        Create.TableFor<elev_additionalwork_detail>();
        Create.TableFor<elev_art_contract_copy>();
        Create.TableFor<elev_art_contract_value>();
        Create.TableFor<elev_art_contract_value_detail>();
        Create.TableFor<elev_art_general_condition_detail>();
        Create.TableFor<elev_art_generalcondition>();
        Create.TableFor<elev_art_install>();
        Create.TableFor<elev_art_introduction>();
        Create.TableFor<elev_art_maintenance>();
        Create.TableFor<elev_art_opening>();
        Create.TableFor<elev_art_preparationwork>();
        Create.TableFor<elev_art_preparationwork_detail>();
        Create.TableFor<elev_art_purposeofcontract>();
        Create.TableFor<elev_art_supply>();
        Create.TableFor<elev_art_warrenty>();
        Create.TableFor<elev_bank>();
        Create.TableFor<elev_build_type>();
        // This table and its detail, note and note detail tables get seed rows from
        // LocalizationMigration, whose rows reference ids in the parent tables created here.
        Create.TableFor<elev_changed_parts_assay>();
        Create.TableFor<elev_changed_parts_assay_detail>();
        Create.TableFor<elev_changed_parts_assay_note>();
        Create.TableFor<elev_changed_parts_assay_note_detail>();
        Create.TableFor<elev_contract>();
        Create.TableFor<elev_contract_extension>();
        Create.TableFor<elev_contractextension_value>();
        Create.TableFor<elev_contractextension_value_installments>();
        Create.TableFor<elev_corporation>();
        Create.TableFor<elev_dismissal_notice>();
        Create.TableFor<elev_dismissal_notice_detail>();
        Create.TableFor<elev_door_type>();
        Create.TableFor<elev_finishing>();
        Create.TableFor<elev_gen_cabin>();
        Create.TableFor<elev_gen_cabin_product>();
        Create.TableFor<elev_gen_elevator>();
        Create.TableFor<elev_gen_emergency_security>();
        Create.TableFor<elev_gen_emergency_security_product>();
        Create.TableFor<elev_gen_external_door>();
        Create.TableFor<elev_gen_external_plate>();
        Create.TableFor<elev_gen_guids_and_hook>();
        Create.TableFor<elev_gen_guids_and_hook_product>();
        Create.TableFor<elev_gen_internal_plate>();
        Create.TableFor<elev_machine_position>();
        Create.TableFor<elev_machine_room_site>();
        Create.TableFor<elev_machine_type>();
        Create.TableFor<elev_maintenance_card>();
        Create.TableFor<elev_maintenance_card_visits>();
        Create.TableFor<elev_maintenance_contract>();
        Create.TableFor<elev_maintenance_contract_condition>();
        Create.TableFor<elev_maintenance_contract_value>();
        Create.TableFor<elev_maintenance_contract_value_detail>();
        Create.TableFor<elev_manufacture_of>();
        Create.TableFor<elev_material_request>();
        Create.TableFor<elev_material_request_detail>();
        Create.TableFor<elev_operation_device>();
        Create.TableFor<elev_operation_method>();
        Create.TableFor<elev_product_door_type>();
        Create.TableFor<elev_product_stage_type>();
        Create.TableFor<elev_product_stop_type>();
        Create.TableFor<elev_quote>();
        Create.TableFor<elev_receipt_report>();
        Create.TableFor<elev_receipt_report_pledge>();
        Create.TableFor<elev_resume_reason>();
        Create.TableFor<elev_stage>();
        Create.TableFor<elev_stage_detail>();
        Create.TableFor<elev_stage_materials_requisition>();
        Create.TableFor<elev_stage_materials_requisition_detail>();
        Create.TableFor<elev_stage_resume>();
        Create.TableFor<elev_stage_stop>();
        Create.TableFor<elev_stage_type>();
        Create.TableFor<elev_status_report>();
        Create.TableFor<elev_status_report_changed_item>();
        Create.TableFor<elev_stop_reason>();
        Create.TableFor<elev_stop_type>();
        Create.TableFor<elev_type>();
        Create.TableFor<elev_warranty_card>();
        Create.TableFor<elev_warranty_card_visit>();
        Create.TableFor<elev_warranty_maintenance_certificate>();
        Create.TableFor<support_request>();
    }

    #endregion
}
