/*
 * Paged result holding general condition detail rows for an admin grid.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtGeneralConditionDetailListModel : BasePagedListModel<ElevArtGeneralConditionDetailModel>
{
}
