using FluentMigrator.Builders.Create.Table;
using Nop.Data.Mapping.Builders;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Plugin.FenriNia.Eevator.Data;

/// <summary>
/// No column overrides here, so the table is created from the entity's properties by the default
/// mapping.
/// </summary>
public class ElevAdditionalWorkDetailBuilder : NopEntityBuilder<elev_additionalwork_detail>
{
    #region Methods

    /// <summary>
    /// Apply entity configuration
    /// </summary>
    /// <param name="table">Create table expression builder</param>
    public override void MapEntity(CreateTableExpressionBuilder table)
    {
    }

    #endregion
}
