using FluentMigrator;
using Nop.Data.Mapping;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Data.Migrations;

[NopMigration("2023-08-22 13:39:38", "4.50.0", UpdateMigrationType.Localization, MigrationProcessType.Installation)]
public partial class LocalizationMigration : AutoReversingMigration
{
    /// <summary>
    /// The default schema, where SchemaMigration creates the plugin's tables
    /// </summary>
    private const string schemaName = "main";

    /// <summary>
    /// Seeds sample rows into the plugin's tables. Each table name is resolved through
    /// NameCompatibilityManager, so the inserts target the same table names the entity mapping
    /// produces. Fixed ids are given explicitly, so running this against tables that already hold
    /// those ids will clash.
    /// </summary>
    public override void Up()
    {
        // Each detail row carries the id of its parent assay. In every row, Total equals
        // UnitPrice times Quantity; for example, 9.0000 × 1 = 9.0000.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_detail)))
        .InSchema(schemaName)
            .Row(new { Id = 18, ElevChangedPartsAssayId = 44, UnitPrice = 9.0000, Quantity = 1, Total = 9.0000 })
            .Row(new { Id = 21, ElevChangedPartsAssayId = 52, UnitPrice = 1.0000, Quantity = 1, Total = 1.0000 })
            .Row(new { Id = 28, ElevChangedPartsAssayId = 78, UnitPrice = 2.8900, Quantity = 1, Total = 2.8900 })
            .Row(new { Id = 29, ElevChangedPartsAssayId = 78, UnitPrice = 0.0100, Quantity = 1, Total = 0.0100 });

        // These rows point at note ids 23, 26 and 29, which are the ids inserted by the next
        // statement. If those note ids change, the references here must change with them.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_note_detail)))
            .InSchema(schemaName)
            .Row(new { Id = 5, ElevChangedPartsAssayNoteId = 23, Note = "جرس" })
            .Row(new { Id = 6, ElevChangedPartsAssayNoteId = 23, Note = "الفنش الخاص بالمسّاحات" })
            .Row(new { Id = 7, ElevChangedPartsAssayNoteId = 26, Note = "لوحة الطباعة (إصلاح واحد)" })
            .Row(new { Id = 8, ElevChangedPartsAssayNoteId = 29, Note = "جرس" })
            .Row(new { Id = 9, ElevChangedPartsAssayNoteId = 29, Note = "لوحة الطباعة (إصلاح واحد)" });

        // Note headers that the detail rows above refer to.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_note)))
        .InSchema(schemaName)
            .Row(new { Id = 23, ElevChangedPartsAssayId = 101, Note = "تقرير عدم صلاحية قطع غيار أخرى 1 2023-02-02 05:31:18" })
            .Row(new { Id = 26, ElevChangedPartsAssayId = 117, Note = "تقرير عدم صلاحية قطع غيار أخرى 1 2023-03-14 03:30:24" })
            .Row(new { Id = 29, ElevChangedPartsAssayId = 108, Note = "تقرير عدم صلاحية قطع غيار أخرى 1 2023-02-17 09:27:27" });

        // Two parts of one item appear here, and Total scales with Quantity: 0.3770 × 2 =
        // 0.7540. Parent ids 107, 109 and 111 are the assay rows inserted just below.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_detail)))
        .InSchema(schemaName)
            .Row(new { Id = 34, ElevChangedPartsAssayId = 107, UnitPrice = 0.3770, Quantity = 2, Total = 0.7540 })
            .Row(new { Id = 35, ElevChangedPartsAssayId = 107, UnitPrice = 0.3770, Quantity = 1, Total = 0.3770 })
            .Row(new { Id = 36, ElevChangedPartsAssayId = 109, UnitPrice = 25.0000, Quantity = 1, Total = 25.0000 })
            .Row(new { Id = 37, ElevChangedPartsAssayId = 111, UnitPrice = 13.0000, Quantity = 1, Total = 13.0000 });

        // Assay headers referenced by the detail rows above.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay)))
        .InSchema(schemaName)
            .Row(new { Id = 107, Title = "تقرير عدم صلاحية قطع غيار أخرى 2 2023-01-25 06:27:25", AssayDate = "2023-01-25T06:27:00" })
            .Row(new { Id = 109, Title = "تقرير عدم صلاحية قطع غيار أخرى 2 2023-02-21 07:11:27", AssayDate = "2023-02-21T07:11:00" })
            .Row(new { Id = 111, Title = "تقرير عدم صلاحية قطع غيار أخرى 2 2023-04-02 09:39:42", AssayDate = "2023-04-02T09:39:00" });
        
        // Lookup rows for operation devices, inserted with explicit ids 2 and 3.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_operation_device)))
        .InSchema(schemaName)
            .Row(new { Id = 2, Name = "دائرة" })
            .Row(new { Id = 3, Name = "زر ضاغط" });
    }
}
