namespace Nop.Plugin.FenriNia.Eevator.Models.Admin
{
    /// <summary>
    /// The product lookup popup's search fields, shown above the products to pick from
    /// </summary>
    public partial record AddProductModel
    {
        public AddProductSearchModel SearchModel { get; set; }
    }
}
