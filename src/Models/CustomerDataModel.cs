/*
 * Flat record carrying one customer's account data (username, email, password with its format id,
 * active, deleted and tax-exempt flags, and roles as a single string), plus name, company, address
 * and phone fields, gender, technician roles and the Admin and TypeAdmin values, on top of the id
 * inherited from BaseNopEntityModel.
 */
using Nop.Web.Framework.Models;

namespace Nop.Plugin.FenriNia.Eevator.Models;

public record CustomerDataModel : BaseNopEntityModel
{
    /// <summary>
    /// A Guid held separately from the inherited Id.
    /// </summary>
    public Guid CustomerGuid { get; set; }

    #region Customer
    public string Username { get; set; }
    public string Email { get; set; }
    public bool IsTaxExempt { get; set; }
    public bool Active { get; set; }
    public bool Deleted { get; set; }
    public string Password { get; set; }
    public int PasswordFormatId { get; set; }
    public string CustomerRoles { get; set; }
    #endregion
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Company { get; set; }
    public string County { get; set; }
    public string City { get; set; }
    public string Address1 { get; set; }
    public string ZipPostalCode { get; set; }
    public string PhoneNumber { get; set; }
    public string FaxNumber { get; set; }

    public string Gender { get; set; }

    /// <summary>
    /// Comma separated technician role names (SerSupportConstError)
    /// </summary>
    public string TechRole { get; set; }

    public bool Admin { get; set; }

    public int TypeAdmin { get; set; }

}
