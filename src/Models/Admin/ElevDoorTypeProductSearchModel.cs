using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a product search model
    /// </summary>
    public partial record ElevDoorTypeProductSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Scopes the product grid to one door type; zero matches no saved door type.
        /// </summary>
        public int ElevDoorTypeId { get; set; }
    }
}
