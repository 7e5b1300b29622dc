using FluentMigrator;
using Nop.Data.Mapping;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Data.Migrations;

[NopMigration("2023-08-22 11:39:38", "4.50.0", UpdateMigrationType.Localization, MigrationProcessType.Update)]
public partial class LocalizationMigration : AutoReversingMigration
{
    /// <summary>
    /// Seeds sample rows into the plugin's tables. Each table name is resolved through
    /// NameCompatibilityManager, so the inserts target the same table names the entity mapping
    /// produces. Fixed ids are given explicitly, so running this against tables that already hold
    /// those ids will clash.
    /// </summary>
    public override void Up()
    {
        // Each detail row carries the id of its parent assay. In every row, total_real_price
        // equals real_price times number; for example, 9.0000 × 1 = 9.0000. The expected price
        // fields are left as empty strings.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_detail)))
        .InSchema(schemaName)
            .Row(new { elev_changed_parts_assay_detail_id = 18, elev_changed_parts_assay_id = 44, name = "لوحة الطباعة (إصلاح واحد)", expected_price = "", real_price = 9.0000, note = "-", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 9.0000 })
            .Row(new { elev_changed_parts_assay_detail_id = 21, elev_changed_parts_assay_id = 52, name = "لوحة الطباعة (زرين كهرباء)", expected_price = "", real_price = 1.0000, note = "-", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 1.0000 })
            .Row(new { elev_changed_parts_assay_detail_id = 28, elev_changed_parts_assay_id = 78, name = "جرس", expected_price = "", real_price = 2.8900, note = "فتحة ضيقة", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 2.8900 })
            .Row(new { elev_changed_parts_assay_detail_id = 29, elev_changed_parts_assay_id = 78, name = "زر فتح باب الصاله", expected_price = "", real_price = 0.0100, note = "فتحة ضيقة", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 0.0100 });

        // These rows point at note ids 23, 26 and 29, which are the ids inserted by the next
        // statement. If those note ids change, the references here must change with them. Totals
        // follow the same rule: 20.0000 × 1 = 20.0000.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_note_detail)))
            .InSchema(schemaName)
            .Row(new { elev_changed_parts_assay_note_detail_id = 5, elev_changed_parts_assay_note_id = 23, name = "جرس", expected_price = "", real_price = 20.0000, number = 1, note = "-", finishing_type = "", total_expected_price = "", total_real_price = 20.0000 })
            .Row(new { elev_changed_parts_assay_note_detail_id = 6, elev_changed_parts_assay_note_id = 23, name = "الفنش الخاص بالمسّاحات", expected_price = "", real_price = 9.0000, number = 1, note = "-", finishing_type = "", total_expected_price = "", total_real_price = 9.0000 })
            .Row(new { elev_changed_parts_assay_note_detail_id = 7, elev_changed_parts_assay_note_id = 26, name = "لوحة الطباعة (إصلاح واحد)", expected_price = "", real_price = 9.0000, number = 1, note = "-", finishing_type = "", total_expected_price = "", total_real_price = 9.0000 })
            .Row(new { elev_changed_parts_assay_note_detail_id = 8, elev_changed_parts_assay_note_id = 29, name = "جرس", expected_price = "", real_price = 10.0000, number = 1, note = "-", finishing_type = "", total_expected_price = "", total_real_price = 10.0000 })
            .Row(new { elev_changed_parts_assay_note_detail_id = 9, elev_changed_parts_assay_note_id = 29, name = "لوحة الطباعة (إصلاح واحد)", expected_price = "", real_price = 9.0000, number = 1, note = "-", finishing_type = "", total_expected_price = "", total_real_price = 9.0000 });

        // Note headers that the detail rows above refer to. Each name ends with a timestamp that
        // matches its return_note_date, truncated to the minute; for example, 05:31:18 is stored
        // as 05:31:00.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_note)))
        .InSchema(schemaName)
            .Row(new { elev_changed_parts_assay_note_id = 23, repair_assay_statement_id = 101, name = "تقرير عدم صلاحية قطع غيار أخرى 1 2023-02-02 05:31:18", suprisor_user_id = 26, sales_user_id = 161, tech_user_id = 159, department_id = 13, return_note_date = "2023-02-02T05:31:00", is_old = true, state = 1, pledge_number = "58", warning_number = "81", pledge_user_id = 61, warning_user_id = 109 })
            .Row(new { elev_changed_parts_assay_note_id = 26, repair_assay_statement_id = 117, name = "تقرير عدم صلاحية قطع غيار أخرى 1 2023-03-14 03:30:24", suprisor_user_id = 26, sales_user_id = 35, tech_user_id = 178, department_id = 17, return_note_date = "2023-03-14T03:30:00", is_old = true, state = 1, pledge_number = "74", warning_number = "90", pledge_user_id = 34, warning_user_id = 110 })
            .Row(new { elev_changed_parts_assay_note_id = 29, repair_assay_statement_id = 108, name = "تقرير عدم صلاحية قطع غيار أخرى 1 2023-02-17 09:27:27", suprisor_user_id = 26, sales_user_id = 17, tech_user_id = 159, department_id = 13, return_note_date = "2023-02-17T09:27:00", is_old = true, state = 1, pledge_number = "66", warning_number = "68", pledge_user_id = 126, warning_user_id = 108 });

        // Two parts of one item appear here, and the total scales with number: 0.3770 × 2 =
        // 0.7540. Parent ids 107, 109 and 111 are the assay rows inserted just below.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay_detail)))
        .InSchema(schemaName)
            .Row(new { elev_changed_parts_assay_detail_id = 34, elev_changed_parts_assay_id = 107, name = "الكرة - 3 Pin", expected_price = "", real_price = 0.3770, note = "-", finishing_type = "", number = 2, total_expected_price = "", total_real_price = 0.7540 })
            .Row(new { elev_changed_parts_assay_detail_id = 35, elev_changed_parts_assay_id = 107, name = "الكرة كبس (الكرة الشفاف)", expected_price = "", real_price = 0.3770, note = "-", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 0.3770 })
            .Row(new { elev_changed_parts_assay_detail_id = 36, elev_changed_parts_assay_id = 109, name = "نجف أشرفي مدور", expected_price = "", real_price = 25.0000, note = "-", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 25.0000 })
            .Row(new { elev_changed_parts_assay_detail_id = 37, elev_changed_parts_assay_id = 111, name = "لوحة طباعة رسائل الأعطاء عالية الجودة مع الأصل", expected_price = "", real_price = 13.0000, note = "-", finishing_type = "", number = 1, total_expected_price = "", total_real_price = 13.0000 });

        // Assay headers referenced by the detail rows above. Unlike the note headers, they carry
        // no pledge or warning columns.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_changed_parts_assay)))
        .InSchema(schemaName)
            .Row(new { elev_changed_parts_assay_id = 107, repair_assay_statement_id = 143, name = "تقرير عدم صلاحية قطع غيار أخرى 2 2023-01-25 06:27:25", suprisor_user_id = 34, sales_user_id = 156, tech_user_id = 156, department_id = 13, return_note_date = "2023-01-25T06:27:00", is_old = true, state = 1 })
            .Row(new { elev_changed_parts_assay_id = 109, repair_assay_statement_id = 130, name = "تقرير عدم صلاحية قطع غيار أخرى 2 2023-02-21 07:11:27", suprisor_user_id = 34, sales_user_id = 27, tech_user_id = 156, department_id = 13, return_note_date = "2023-02-21T07:11:00", is_old = true, state = 1 })
            .Row(new { elev_changed_parts_assay_id = 111, repair_assay_statement_id = 150, name = "تقرير عدم صلاحية قطع غيار أخرى 2 2023-04-02 09:39:42", suprisor_user_id = 34, sales_user_id = 33, tech_user_id = 170, department_id = 28, return_note_date = "2023-04-02T09:39:00", is_old = true, state = 1 });
        
        // Lookup rows for operation devices, inserted with explicit ids 2 and 3.
        Insert.IntoTable(NameCompatibilityManager.GetTableName(typeof(elev_operation_device)))
        .InSchema(schemaName)
            .Row(new { elev_operation_device_id = 2, name = "دائرة" })
            .Row(new { elev_operation_device_id = 3, name = "زر ضاغط" });
    }
}
