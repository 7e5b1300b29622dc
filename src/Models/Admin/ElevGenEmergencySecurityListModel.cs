using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a list of ElevGenEmergencySecurity model
    /// </summary>
    public partial record ElevGenEmergencySecurityListModel : BasePagedListModel<ElevGenEmergencySecurityModel>
    {
    }
}
