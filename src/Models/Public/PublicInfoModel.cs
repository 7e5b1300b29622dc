using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Public
{
    /// <summary>
    /// Represents a message shown on the public store (Type: 1 information, negative an error)
    /// </summary>
    public record PublicInfoModel : BaseNopModel
    {
        public int Type { get; set; }

        public string Message { get; set; }
    }
}
