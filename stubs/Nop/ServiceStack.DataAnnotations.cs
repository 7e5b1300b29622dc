// Stand-in for the ServiceStack data annotations that Domain/i_elev_oper.cs and Domain/www_elev_product_ins.cs
// carry (no registry serves ServiceStack.Interfaces here): marker attributes only.
namespace ServiceStack.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property)]
    public partial class AutoIncrementAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public partial class PrimaryKeyAttribute : Attribute { }
}
