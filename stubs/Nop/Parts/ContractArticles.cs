// Stands in for the host platform: members that the contract article templates call, written from how
// they are called.
namespace Nop.Services.Security
{
    public static partial class StandardPermissionProvider
    {
        public static Nop.Core.Domain.Security.PermissionRecord ManageStates => Record("ManageStates", "Configuration");
    }
}

namespace Nop.Web.Areas.Admin.Models.Stores
{
    /// <summary>The host's admin store model: the plug-in's article forms import its namespace.</summary>
    public partial record StoreModel : Nop.Web.Framework.Models.BaseNopEntityModel
    {
        public string Name { get; set; }
    }
}
