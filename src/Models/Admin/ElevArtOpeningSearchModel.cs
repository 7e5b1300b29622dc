using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a ElevArtOpening search model for admin
    /// </summary>
    public record ElevArtOpeningSearchModel : BaseSearchModel
    {
    }
}
