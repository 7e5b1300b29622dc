namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Represents the search model of the popup that picks products to link to a guides and hooks option
    /// </summary>
    public partial record AddProductToElevGenGuidsAndHookSearchModel : AddProductSearchModel
    {
        /// <summary>
        /// 52 lists the guides category, any other value the hooks category
        /// </summary>
        public int elevmethodFilter { get; set; }
    }
}
