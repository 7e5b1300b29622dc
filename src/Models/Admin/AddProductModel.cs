using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the products picked in the popup to add to a record
    /// </summary>
    public partial record AddProductModel : BaseNopModel
    {
        #region Ctor

        public AddProductModel()
        {
            SelectedProductIds = new List<int>();
        }

        #endregion

        #region Properties

        public IList<int> SelectedProductIds { get; set; }

        #endregion
    }
}
