using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    
    /// <summary>
    /// Represents a corporation list model
    /// </summary>
    public partial record ElevCorporationListModel : BasePagedListModel<ElevCorporationModel>
    {
    }
}
