/*
 * Grid paging input for the stop reason list. It adds no filters of its own.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevStopResonSearchModel : BaseSearchModel
    {
    }
}
