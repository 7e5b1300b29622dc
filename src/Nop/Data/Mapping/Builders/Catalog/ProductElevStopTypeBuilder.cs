/*
 * Supplies a table builder for elev_product_stop_type whose MapEntity adds no columns or
 * constraints of its own.
 */
using FluentMigrator.Builders.Create.Table;
using Nop.Plugin.FenriNia.Eevator.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;

namespace Nop.Data.Mapping.Builders.Catalog
{
    public class ProductElevStopTypeBuilder : NopEntityBuilder<elev_product_stop_type>
    {
        public override void MapEntity(CreateTableExpressionBuilder table)
        {
        }
    }
}
