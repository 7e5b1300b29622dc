using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// One priced line of an additional work order, tied to it through ElevAdditionalWorkId.
    /// </summary>
    public partial record ElevAdditionalWorkDetailModel : BaseNopEntityModel, ILocalizedModel<ElevAdditionalWorkDetailLocalizedModel>
    {
        #region Ctor

        public ElevAdditionalWorkDetailModel()
        {
            Locales = new List<ElevAdditionalWorkDetailLocalizedModel>();
        }

        #endregion

        #region Properties

        public int ElevAdditionalWorkId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_additionalwork_detail.CostWithTax")]
        public decimal CostWithTax { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_additionalwork_detail.DisplayOrder")]
        public int? DisplayOrder { get; set; }

        public IList<ElevAdditionalWorkDetailLocalizedModel> Locales { get; set; }

        #endregion
    }

    public partial record ElevAdditionalWorkDetailLocalizedModel : ILocalizedLocaleModel
    {
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        public string Description { get; set; }
    }

    /// <summary>
    /// Search model of the detail grid; ElevAdditionalWorkId limits it to one order.
    /// </summary>
    public partial record ElevAdditionalWorkDetailSearchModel : BaseSearchModel
    {
        public int ElevAdditionalWorkId { get; set; }
    }

    /// <summary>
    /// One page of additional work lines for the admin grid.
    /// </summary>
    public partial record ElevAdditionalWorkDetailListModel : BasePagedListModel<ElevAdditionalWorkDetailModel>
    {
    }
}
