using Nop.Web.Areas.Admin.Models.Catalog;
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the list model of the popup that picks catalog products to add to a record
    /// </summary>
    public partial record AddProductListModel : BasePagedListModel<ProductModel>
    {
    }
}
