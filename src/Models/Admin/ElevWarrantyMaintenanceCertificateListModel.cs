using Nop.Web.Framework.Models;
namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public partial record ElevWarrantyMaintenanceCertificateListModel : BasePagedListModel<ElevWarrantyMaintenanceCertificateModel>
{
}
