using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents the ElevManufactureOf record search model
/// </summary>
public partial record ElevManufactureOfSearchModel : BaseSearchModel
{
}
