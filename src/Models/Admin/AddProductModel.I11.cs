namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// Members of the picked-products model that the dismissal notice popup posts
    /// </summary>
    public partial record AddProductModel
    {
        /// <summary>
        /// The dismissal notice the picked products are added to
        /// </summary>
        public int ElevDismissalNoticeId { get; set; }
    }
}
