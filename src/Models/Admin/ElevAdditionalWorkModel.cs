/*
 * Models an additional work order for the admin pages: the edit model with its translations, the
 * list search model and the paged list. The order's priced lines are listed through the nested
 * detail search model.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Additional work order edit model; Locales carries the translated texts and the nested search
    /// model lists the order's detail lines.
    /// </summary>
    public partial record ElevAdditionalWorkModel : BaseNopEntityModel, ILocalizedModel<ElevAdditionalWorkLocalizedModel>
    {
        #region Ctor

        /// <summary>
        /// Both members are created up front, so the edit view can bind the locale tabs and the
        /// detail grid on a new order without null checks.
        /// </summary>
        public ElevAdditionalWorkModel()
        {
            Locales = new List<ElevAdditionalWorkLocalizedModel>();
            ElevAdditionalWorkDetailSearchModel = new ElevAdditionalWorkDetailSearchModel();
        }

        #endregion

        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Description")]
        public string Description { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_additional_work.FullDescription")]
        public string FullDescription { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_additional_work.PaymentCondition")]
        public string PaymentCondition { get; set; }

        /// <summary>
        /// Prompt has no counterpart in ElevAdditionalWorkLocalizedModel, so unlike the four texts
        /// above it is kept in one language only.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.elev_additional_work.Prompt")]
        public string Prompt { get; set; }

        public DateTime CreatedOnUtc { get; set; }

        public IList<ElevAdditionalWorkLocalizedModel> Locales { get; set; }

        /// <summary>
        /// Its ElevAdditionalWorkId must hold this order's id for the detail grid to list this
        /// order's lines.
        /// </summary>
        public ElevAdditionalWorkDetailSearchModel ElevAdditionalWorkDetailSearchModel { get; set; }

        #endregion
    }

    public partial record ElevAdditionalWorkLocalizedModel : ILocalizedLocaleModel
    {
        /// <summary>
        /// Identifies which language the Name, Description, FullDescription and PaymentCondition
        /// below are written in.
        /// </summary>
        public int LanguageId { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.Eevator.Admin.Name")]
        public string Name { get; set; }

        public string Description { get; set; }

        public string FullDescription { get; set; }

        public string PaymentCondition { get; set; }
    }

    /// <summary>
    /// Search model of the additional work list.
    /// </summary>
    public partial record ElevAdditionalWorkSearchModel : BaseSearchModel
    {
    }

    /// <summary>
    /// One page of additional work rows for the admin grid.
    /// </summary>
    public partial record ElevAdditionalWorkListModel : BasePagedListModel<ElevAdditionalWorkModel>
    {
    }
}
