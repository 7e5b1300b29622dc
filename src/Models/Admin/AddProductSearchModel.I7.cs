namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    public partial record AddProductSearchModel
    {
        /// <summary>
        /// Whether the popup was opened from the elevator screens
        /// </summary>
        public bool ElevGenSearch { get; set; }
    }
}
