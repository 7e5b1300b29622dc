using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elevart generalcondition list model
/// </summary>
public partial record ElevArtGeneralConditionListModel : BasePagedListModel<ElevArtGeneralConditionModel>
{
}
