using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

/// <summary>
/// Represents an elev artefact search model
/// </summary>
public partial record ElevArtContractValueSearchModel : BaseSearchModel
{
}
