using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a bank list model
    /// </summary>
    public record ElevBankListModel : BasePagedListModel<ElevBankModel>
    {
    }
}
