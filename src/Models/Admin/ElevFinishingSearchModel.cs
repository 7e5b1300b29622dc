using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Adds no filters, so only the base paging settings apply.
    /// </summary>
    public record ElevFinishingSearchModel : BaseSearchModel
    {
    }
}
