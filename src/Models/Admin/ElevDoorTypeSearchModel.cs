using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents a door types search model
    /// </summary>
    public partial record ElevDoorTypeSearchModel : BaseSearchModel
    {
        public string SearchElevDoorTypeName { get; set; }
    }
}
