namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Members of the product picker's search model that the dismissal notice popup uses
    /// </summary>
    public partial record AddProductSearchModel
    {
        /// <summary>
        /// The dismissal notice the picked products are added to
        /// </summary>
        public int ElevDismissalNoticeId { get; set; }

        /// <summary>
        /// The "published" filter: 0 - all; 1 - published only; 2 - unpublished only
        /// </summary>
        public int SearchPublishedId { get; set; }
    }
}
