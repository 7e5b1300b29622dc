/*
 * Declares the async contract for elevator warranty maintenance certificates: insert, update,
 * delete, fetch by id and a paged query.
 */
using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Domain;
using System;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Services
{
	public partial interface IElevWarrantyMaintenanceCertificateService
	{
		Task InsertElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate);

		Task UpdateElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate);

		Task DeleteElevWarrantyMaintenanceCertificateAsync(elev_warranty_maintenance_certificate elevWarrantyMaintenanceCertificate);

		Task<elev_warranty_maintenance_certificate> GetElevWarrantyMaintenanceCertificateByIdAsync(int elevWarrantyMaintenanceCertificateId);

		/// <summary>
		/// Its filters mix ids (customer, elevator type, receipt report), a certificate number,
		/// free search text and a nullable date range, and pageSize defaults to int.MaxValue.
		/// </summary>
		Task<IPagedList<elev_warranty_maintenance_certificate>> GetAllElevWarrantyMaintenanceCertificatesAsync(int customerId = 0, string warrantyMaintenanceCertificateNum = null,
			int elevatorTypeId = 0, DateTime? startRangeUtc = null, DateTime? endRangeUtc = null,
			int elevReceiptReportId = 0, string searchText = null, int pageIndex = 0, int pageSize = int.MaxValue);
	}
}
