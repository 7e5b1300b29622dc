using FluentMigrator;
using Nop.Data.Migrations;

namespace Nop.Plugin.FenriNia.Eevator.Data.Migrations;

/// <summary>
/// Represents a plugin data migration
/// </summary>
[NopMigration("2023-08-10 12:19:05", "4.50.0", UpdateMigrationType.Data, MigrationProcessType.Update)]
public class DataMigration : AutoReversingMigration
{
    /// <summary>
    /// Collect the UP migration expressions
    /// </summary>
    public async override void Up()
    {
    }
}
