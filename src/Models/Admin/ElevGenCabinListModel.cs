/*
 * One page of ElevGenCabinModel rows, returned as the cabin grid's data.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevGenCabinListModel : BasePagedListModel<ElevGenCabinModel>
    {

    }
}
