using Nop.Core.Configuration;

namespace Nop.Plugin.FenriNia.Eevator
{
    /// <summary>
    /// Represents the plugin settings
    /// </summary>
    public class EevatorSettings : ISettings
    {
        /// <summary>
        /// Whether the link that opens a new support call is shown.
        /// </summary>
        public bool ShowCreateSupportRequestLink { get; set; }

        /// <summary>
        /// How many product views a customer may have before the support link gives way to the contact notice
        /// </summary>
        public int PublicViewProductsRequestsSupport { get; set; }

        /// <summary>
        /// Pairs with QuoteStartNumber, which is labelled as the first quote number on the settings
        /// page.
        /// </summary>
        public bool QuoteAutomaticNumbering { get; set; }

        public string QuoteStartNumber { get; set; }

        /// <summary>
        /// Pairs with InstallContractStartNumber. Maintenance contracts follow the same pattern
        /// below.
        /// </summary>
        public bool InstallContractAutomaticNumbering { get; set; }

        public string InstallContractStartNumber { get; set; }

        public bool MaintenanceContractAutomaticNumbering { get; set; }

        public string MaintenanceContractStartNumber { get; set; }

        /// <summary>
        /// Catalog category of the guides offered in the guides and hooks product popup
        /// </summary>
        public int ElevGenGuides { get; set; }

        /// <summary>
        /// Catalog category of the hooks offered in the guides and hooks product popup
        /// </summary>
        public int ElevGenHook { get; set; }

        /// <summary>
        /// Whether the uploaded files lie on a network share; their virtual paths then start at RootDir
        /// </summary>
        public bool IsNetworkPath { get; set; }

        /// <summary>
        /// Root of the virtual paths of uploaded files on a network share
        /// </summary>
        public string RootDir { get; set; }
    }
}
