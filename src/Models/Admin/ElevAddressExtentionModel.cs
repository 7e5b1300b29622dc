using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the address extension (location and home entrance picture) shown on the admin address page
    /// </summary>
    public partial record ElevAddressExtentionModel : BaseNopModel
    {
        public int AddressId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Address.Latitude")]
        public string Latitude { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Address.Logitude")]
        public string Logitude { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Address.Picture")]
        public string Picture { get; set; }
    }
}
