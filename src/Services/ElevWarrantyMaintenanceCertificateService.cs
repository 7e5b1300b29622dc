using Nop.Core;
using Nop.Data;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
    /// <summary>
    /// ElevWarrantyMaintenanceCertificate service
    /// </summary>
    public partial class ElevWarrantyMaintenanceCertificateService : IElevWarrantyMaintenanceCertificateService
    {
        #region Fields

        private readonly IRepository<elev_warranty_maintenance_certificate> _elevWarrantyMaintenanceCertificateRepository;

        #endregion

        #region Ctor

        public ElevWarrantyMaintenanceCertificateService(IRepository<elev_warranty_maintenance_certificate> elevWarrantyMaintenanceCertificateRepository)
        {
            _elevWarrantyMaintenanceCertificateRepository = elevWarrantyMaintenanceCertificateRepository;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Inserts a certificate
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificate">Certificate</param>
        public virtual async Task InsertElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate)
        {
            await _elevWarrantyMaintenanceCertificateRepository.InsertAsync(elevWarrantyMaintenanceCertificate);
        }

        /// <summary>
        /// Updates the certificate
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificate">Certificate</param>
        public virtual async Task UpdateElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate)
        {
            await _elevWarrantyMaintenanceCertificateRepository.UpdateAsync(elevWarrantyMaintenanceCertificate);
        }

        /// <summary>
        /// Deletes a certificate
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificate">Certificate</param>
        public virtual async Task DeleteElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate)
        {
            await _elevWarrantyMaintenanceCertificateRepository.DeleteAsync(elevWarrantyMaintenanceCertificate);
        }

        /// <summary>
        /// Gets a certificate by identifier
        /// </summary>
        /// <param name="elevWarrantyMaintenanceCertificateId">Certificate identifier</param>
        public virtual async Task<elev_warranty_maintenance_certificate> GetElevWarrantyMaintenanceCertificateByIdAsync(int elevWarrantyMaintenanceCertificateId)
        {
            return await _elevWarrantyMaintenanceCertificateRepository.GetByIdAsync(elevWarrantyMaintenanceCertificateId, cache => default);
        }

        /// <summary>
        /// Gets all certificates
        /// </summary>
        /// <param name="customerId">Customer identifier; 0 for all</param>
        /// <param name="warrantyMaintenanceCertificateNum">Certificate number (exact match); null or empty for all</param>
        /// <param name="elevatorTypeId">Elevator type identifier; 0 for all</param>
        /// <param name="startRangeUtc">Certificate date from (inclusive); null for no bound</param>
        /// <param name="endRangeUtc">Certificate date to (inclusive); null for no bound</param>
        /// <param name="elevReceiptReportId">Receipt report identifier; 0 for all</param>
        /// <param name="searchText">Text looked for in the number, title, header, project name and address</param>
        /// <param name="pageIndex">Page index</param>
        /// <param name="pageSize">Page size</param>
        public virtual async Task<IPagedList<elev_warranty_maintenance_certificate>> GetAllElevWarrantyMaintenanceCertificatesAsync(int customerId = 0, string warrantyMaintenanceCertificateNum = null,
            int elevatorTypeId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
            int elevReceiptReportId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue)
        {
            var query = _elevWarrantyMaintenanceCertificateRepository.Table;

            if (customerId > 0)
                query = query.Where(x => x.CustomerId == customerId);

            if (!string.IsNullOrEmpty(warrantyMaintenanceCertificateNum))
                query = query.Where(x => x.WarrantyMaintenanceCertificateNum == warrantyMaintenanceCertificateNum);

            if (elevatorTypeId > 0)
                query = query.Where(x => x.ElevTypeId == elevatorTypeId);

            // The range applies to the certificate date.
            if (startRangeUtc.HasValue)
                query = query.Where(x => x.WarrantyMaintenanceCertificateDateUtc >= startRangeUtc.Value);

            if (endRangeUtc.HasValue)
                query = query.Where(x => x.WarrantyMaintenanceCertificateDateUtc <= endRangeUtc.Value);

            if (elevReceiptReportId > 0)
                query = query.Where(x => x.ElevReceiptReportId == elevReceiptReportId);

            if (!string.IsNullOrEmpty(searchText))
                query = query.Where(x => x.WarrantyMaintenanceCertificateNum.Contains(searchText) || x.Title.Contains(searchText)
                    || x.Header.Contains(searchText) || x.ProjectName.Contains(searchText) || x.ProjectAddress.Contains(searchText));

            // Latest certificates first, so paging returns the same slices between requests.
            query = query.OrderByDescending(x => x.WarrantyMaintenanceCertificateDateUtc).ThenByDescending(x => x.Id);

            return await query.ToPagedListAsync(pageIndex, pageSize);
        }

        #endregion
    }
}
