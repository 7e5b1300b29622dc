/*
 * Search filter for detail lines, carrying the parent general condition id.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtGeneralConditionDetailSearchModel : BaseSearchModel
{
    public int ElevArtGeneralConditionId { get; set; }
}
