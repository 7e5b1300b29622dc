using FluentMigrator;
using Nop.Data.Migrations;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Data.Migrations;

[NopMigration("2023-08-22 12:41:38","FenriNia.Eevator base schema", MigrationProcessType.Update)]
public partial class SchemaMigration : AutoReversingMigration
{
    #region Methods

    /// <summary>
    /// Creates the plugin's own database schema, which the tables and seed inserts are placed in.
    /// </summary>
    public override void Up()
    {
        // The existence check lets the migration run again without failing when the schema is
        // already present.
        if (!Schema.Schema(schemaName).Exists())
            Create.Schema(schemaName);
    }

    #endregion
}
