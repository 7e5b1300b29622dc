using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev warranty maintenance certificate model factory
    /// </summary>
    public partial interface IElevWarrantyMaintenanceCertificateModelFactory
    {
        /// <summary>
        /// Prepare elev warranty maintenance certificate search model
        /// </summary>
        /// <param name="searchModel">Elev warranty maintenance certificate search model</param>
        /// <returns>Elev warranty maintenance certificate search model</returns>
        Task<ElevWarrantyMaintenanceCertificateSearchModel> PrepareElevWarrantyMaintenanceCertificateSearchModelAsync(ElevWarrantyMaintenanceCertificateSearchModel searchModel);

        /// <summary>
        /// Prepare elev warranty maintenance certificate list model
        /// </summary>
        /// <param name="searchModel">Elev warranty maintenance certificate search model</param>
        /// <returns>Elev warranty maintenance certificate list model</returns>
        Task<ElevWarrantyMaintenanceCertificateListModel> PrepareElevWarrantyMaintenanceCertificateListModelAsync(ElevWarrantyMaintenanceCertificateSearchModel searchModel);

        /// <summary>
        /// Prepare elev warranty maintenance certificate model
        /// </summary>
        /// <param name="model">Elev warranty maintenance certificate model</param>
        /// <param name="address">Elev warranty maintenance certificate</param>
        /// <param name="excludeProperties">Whether to exclude populating of some properties of model</param>
        /// <returns>Elev warranty maintenance certificate model</returns>
        Task<ElevWarrantyMaintenanceCertificateModel> PrepareElevWarrantyMaintenanceCertificateModelAsync(ElevWarrantyMaintenanceCertificateModel model, elev_warranty_maintenance_certificate address, bool excludeProperties = false);
    }
}
