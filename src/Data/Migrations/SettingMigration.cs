/*
 * Registers an update-time settings migration. Its Up adds no expressions, so applying it changes
 * neither data nor schema.
 */
using FluentMigrator;
using Nop.Data.Migrations;

namespace Nop.Plugin.FenriNia.Eevator.Data.Migrations;

[NopMigration("2023-06-28 12:16:15", "4.50.0", UpdateMigrationType.Settings, MigrationProcessType.Update)]
public class SettingMigration : AutoReversingMigration
{
    #region Methods

    /// <summary>
    /// Collect the UP migration expressions
    /// </summary>
    public override void Up()
    {
    }

    #endregion
}
