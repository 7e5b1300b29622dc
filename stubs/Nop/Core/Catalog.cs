// Stand-in for the host platform's catalog entities (Nop.Core.Domain.Catalog).
namespace Nop.Core.Domain.Catalog
{
    public partial class Product : BaseEntity, Localization.ILocalizedEntity, Common.ISoftDeletedEntity
    {
        public string Name { get; set; }
        public string FullDescription { get; set; }
        public string Sku { get; set; }
        public decimal Price { get; set; }
        public int StockQuantity { get; set; }
        public bool Published { get; set; }
        public bool Deleted { get; set; }
        public int DisplayOrder { get; set; }
        public DateTime CreatedOnUtc { get; set; }
        public DateTime UpdatedOnUtc { get; set; }
    }
}
