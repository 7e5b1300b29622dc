/*
 * Search model for the build type list that adds no filters beyond BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevBuildTypeSearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion
    }
}
