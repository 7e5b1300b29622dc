using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents a elev stage type search model
/// </summary>
public record ElevStageTypeSearchModel : BaseSearchModel
{
}
