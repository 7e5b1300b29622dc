/*
 * Has no fields of its own, so it carries only the inherited grid paging settings.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevResumeReasonSearchModel : BaseSearchModel
    {
    }
}
