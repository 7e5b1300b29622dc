using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record ElevMachineRoomSiteSearchModel : BaseSearchModel
    {
    }
}
