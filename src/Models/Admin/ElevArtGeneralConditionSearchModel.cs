/*
 * Search filter for general conditions, with paging coming from BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtGeneralConditionSearchModel : BaseSearchModel
{
}
