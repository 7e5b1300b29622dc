using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a product cabin search model
    /// </summary>
    public record ElevGenCabinProductSearchModel : BaseSearchModel
    {
        /// <summary>
        /// Gets or sets the cabin identifier
        /// </summary>
        public int ElevGenCabinId { get; set; }
    }
}
