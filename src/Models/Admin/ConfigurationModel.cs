/*
 * Holds the plugin settings shown on its configuration page: a support request switch and count,
 * and for quotes, installation contracts and maintenance contracts a switch for automatic
 * numbering paired with a start number.
 */
using Nop.Web.Framework.Models;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the plugin's configuration model (EevatorSettings)
    /// </summary>
    public record ConfigurationModel : BaseNopModel
    {
        #region Properties

        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.ShowCreateSupportRequestLink")]
        public bool ShowCreateSupportRequestLink { get; set; }

        /// <summary>
        /// Each label is looked up under the Plugins.FenriNia.SettingsObject resource key named in
        /// its attribute.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.PublicViewProductsRequestsSupport")]
        public int PublicViewProductsRequestsSupport { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.QuoteAutomaticNumbering")]
        public bool QuoteAutomaticNumbering { get; set; }

        /// <summary>
        /// The start number is kept as text, so whatever the page posts is stored as typed, leading
        /// zeros included; the same holds for the two start numbers below.
        /// </summary>
        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.QuoteStartNumber")]
        public string QuoteStartNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.InstallContractAutomaticNumbering")]
        public bool InstallContractAutomaticNumbering { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.InstallContractStartNumber")]
        public string InstallContractStartNumber { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.MaintenanceContractAutomaticNumbering")]
        public bool MaintenanceContractAutomaticNumbering { get; set; }

        [NopResourceDisplayName("Plugins.FenriNia.SettingsObject.MaintenanceContractStartNumber")]
        public string MaintenanceContractStartNumber { get; set; }

        #endregion
    }
}
