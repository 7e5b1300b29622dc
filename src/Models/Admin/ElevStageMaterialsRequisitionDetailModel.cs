/*
 * Carries one product line of a stage materials requisition, with the product id and its display
 * name. It also holds a nullable quantity, unit price and total, a FromStore flag and a display
 * order. ElevStageMaterialsRequisitionId links the line to its parent requisition, and
 * ElevStageMaterialsRequisitionDetailSearchModel uses the same id to filter lines.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStageMaterialsRequisitionDetailModel : BaseNopEntityModel
    {
        #region Properties

        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.ProductId" )]
        public int ProductId { get; set; }
        public string ProductName { get; set; }

        /// <summary>
        /// Quantity, UnitPrice and Total are all nullable, so any of them may be unset. This record
        /// does not compute Total from the other two.
        /// </summary>
        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.Quantity" )]
        public decimal? Quantity { get; set; }

        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.UnitPrice" )]
        public decimal? UnitPrice { get; set; }

        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.Total" )]
        public decimal? Total { get; set; }

        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.FromStore" )]
        public bool FromStore { get; set; }

        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.DisplayOrder" )]
        public int DisplayOrder { get; set; }

        [NopResourceDisplayName( "Plugins.FenriNia.Eevator.Admin.elev_stage_materials_requisition.ElevStageMaterialsRequisitionId" )]
        public int ElevStageMaterialsRequisitionId { get; set; }
        #endregion
    }
}
