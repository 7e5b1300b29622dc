/*
 * Search model for the bank list that adds no filters of its own beyond BaseSearchModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public record ElevBankSearchModel : BaseSearchModel
    {
        #region Ctor

        #endregion
    }
}
