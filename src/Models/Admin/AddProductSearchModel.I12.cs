using Microsoft.AspNetCore.Mvc.Rendering;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// The picker's members for material requests and stage materials requisitions: the record the
    /// picked products are added to, and the warehouse filter of the requisition picker.
    /// </summary>
    public partial record AddProductSearchModel
    {
        public int ElevMaterialRequestId { get; set; }

        public int ElevStageMaterialsRequisitionId { get; set; }

        public bool SearchIncludeSubCategories { get; set; }

        public int SearchWarehouseId { get; set; }

        public IList<SelectListItem> AvailableWarehouses { get; set; } = new List<SelectListItem>();
    }

    /// <summary>
    /// The record the picked products are added to.
    /// </summary>
    public partial record AddProductModel
    {
        public int ElevMaterialRequestId { get; set; }

        public int ElevStageMaterialsRequisitionId { get; set; }
    }
}
