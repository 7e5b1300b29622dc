// Stand-in for more of the host platform's domain entities (Nop.Core.Domain.*) that the plug-in names.
namespace Nop.Core.Domain.Directory
{
    public partial class Country : BaseEntity, Localization.ILocalizedEntity
    {
        public string Name { get; set; }
        public bool Published { get; set; }
        public int DisplayOrder { get; set; }
    }
}

namespace Nop.Core.Domain.Media
{
    public partial class Picture : BaseEntity
    {
        public string MimeType { get; set; }
        public string SeoFilename { get; set; }
        public bool IsNew { get; set; }
        public string VirtualPath { get; set; }
        /// <summary>
        /// The platform keeps a picture's bytes in a separate picture-binary entity. In this stub
        /// they sit on Picture itself and are stored as a column of its table.
        /// </summary>
        public byte[] BinaryData { get; set; }
    }
}

namespace Nop.Core.Domain.Tax
{
    public partial class TaxCategory : BaseEntity
    {
        public string Name { get; set; }
        public int DisplayOrder { get; set; }
    }
}

namespace Nop.Core.Domain.Orders
{
    public partial class Order : BaseEntity
    {
        public int CustomerId { get; set; }
        public DateTime CreatedOnUtc { get; set; }
    }
}

namespace Nop.Core.Domain.Vendors
{
    public partial class Vendor : BaseEntity
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }
}

namespace Nop.Core.Domain.Shipping
{
    public partial class Warehouse : BaseEntity
    {
        public string Name { get; set; }
    }
}

namespace Nop.Core.Domain.Discounts
{
    public partial class Discount : BaseEntity
    {
        public string Name { get; set; }
    }
}

namespace Nop.Core.Domain.News
{
    public partial class NewsItem : BaseEntity
    {
        public string Title { get; set; }
    }
}

namespace Nop.Core.Domain.Blogs
{
    public partial class BlogPost : BaseEntity
    {
        public string Title { get; set; }
    }
}
