using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models.Public;

/// <summary>
/// The few customer fields of the quote's customer: the create-customer popup posts them and the
/// quote screens show them.
/// </summary>
public partial record CustomerMiniModel : BaseNopEntityModel
{
    public string Login { get; set; }
    public string Email { get; set; }
    public string Username { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Phone { get; set; }
    public string company_name { get; set; }
}
