using Nop.Core.Configuration;

namespace Nop.Plugin.FenriNia.Eevator
{
    /// <summary>
    /// Represents the plugin settings
    /// </summary>
    public class EevatorSettings : ISettings
    {
        public bool ShowCreateSupportRequestLink { get; set; }

        public bool QuoteAutomaticNumbering { get; set; }

        public string QuoteStartNumber { get; set; }

        public bool InstallContractAutomaticNumbering { get; set; }

        public string InstallContractStartNumber { get; set; }

        public bool MaintenanceContractAutomaticNumbering { get; set; }

        public string MaintenanceContractStartNumber { get; set; }
    }
}
