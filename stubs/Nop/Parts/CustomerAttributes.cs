// Stands in for the host platform: members of the customer that the quote service calls (written from how they are called).
namespace Nop.Core.Domain.Customers
{
    public partial class Customer
    {
        /// <summary>Raw custom attributes text of the customer (the quote service tests it for a company marker).</summary>
        public string CustomAttributes { get; set; }
    }
}
