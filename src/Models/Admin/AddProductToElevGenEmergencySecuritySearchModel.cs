namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the search model of the popup that picks products to link to an emergency and security option
    /// </summary>
    public partial record AddProductToElevGenEmergencySecuritySearchModel : AddProductSearchModel
    {
        /// <summary>
        /// 0 - all, 1 - published only, 2 - unpublished only
        /// </summary>
        public int SearchPublishedId { get; set; }

        public int SearchProductOrder { get; set; }
    }
}
