/*
 * Builds the admin models for warranty maintenance certificates. The search model gets its filter
 * lists and grid page size. The list model pages the service's results and adds a customer name
 * and elevator type name to each row. The edit model gets per-language fields and dropdown lists.
 * Most dropdowns come from IElevAdminModelFactory; the store list comes from the host's base admin
 * factory.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.Rendering;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Plugin.FenriNia.Eevator.Services;
using Nop.Services.Customers;
using Nop.Services.Localization;
using Nop.Web.Areas.Admin.Factories;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;
using Nop.Web.Framework.Factories;
using Nop.Web.Framework.Models.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Factories
{
    /// <summary>
    /// Represents the elev warranty maintenance certificate model factory implementation
    /// </summary>
    public partial class ElevWarrantyMaintenanceCertificateModelFactory : IElevWarrantyMaintenanceCertificateModelFactory
    {
        #region Fields

        private readonly IBaseAdminModelFactory _baseAdminModelFactory;
        private readonly ICustomerService _customerService;
        private readonly IElevAdminModelFactory _elevAdminModelFactory;
        private readonly IElevTypeService _elevTypeService;
        private readonly IElevWarrantyMaintenanceCertificateService _elevWarrantyMaintenanceCertificateService;
        private readonly ILocalizationService _localizationService;
        private readonly ILocalizedModelFactory _localizedModelFactory;

        #endregion

        #region Ctor

        public ElevWarrantyMaintenanceCertificateModelFactory(IBaseAdminModelFactory baseAdminModelFactory,
            ICustomerService customerService,
            IElevAdminModelFactory elevAdminModelFactory,
            IElevTypeService elevTypeService,
            IElevWarrantyMaintenanceCertificateService elevWarrantyMaintenanceCertificateService,
            ILocalizationService localizationService,
            ILocalizedModelFactory localizedModelFactory)
        {
            _baseAdminModelFactory = baseAdminModelFactory;
            _customerService = customerService;
            _elevAdminModelFactory = elevAdminModelFactory;
            _elevTypeService = elevTypeService;
            _elevWarrantyMaintenanceCertificateService = elevWarrantyMaintenanceCertificateService;
            _localizationService = localizationService;
            _localizedModelFactory = localizedModelFactory;
        }

        #endregion

        #region Methods

        public virtual async Task<ElevWarrantyMaintenanceCertificateSearchModel> PrepareElevWarrantyMaintenanceCertificateSearchModelAsync(ElevWarrantyMaintenanceCertificateSearchModel searchModel)
        {
            // Each list is replaced with a new one before filling, because the prepare methods add
            // items. Reusing a list would duplicate its entries.
            searchModel.AvailableElevTypes = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevTypeAsync(searchModel.AvailableElevTypes);
            searchModel.AvailableCustomers = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareCustomersAsync(searchModel.AvailableCustomers);
            searchModel.AvailableReceiptReports = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevReceiptReportsAsync(searchModel.AvailableReceiptReports);
            // Applies the admin's configured grid page size and page-size choices to the search
            // model.
            searchModel.SetGridPageSize();

            return searchModel;
        }

        public virtual async Task<ElevWarrantyMaintenanceCertificateListModel> PrepareElevWarrantyMaintenanceCertificateListModelAsync(ElevWarrantyMaintenanceCertificateSearchModel searchModel)
        {
            // Page is 1-based on the search model and the service takes a 0-based index, so Page 1
            // becomes 0. CreatedOnFrom and CreatedOnTo are passed as the UTC range bounds.
            var certificates = await _elevWarrantyMaintenanceCertificateService.GetAllElevWarrantyMaintenanceCertificatesAsync(
                customerId: searchModel.SearchCustomertId,
                warrantyMaintenanceCertificateNum: searchModel.SearchWarrantyMaintenanceCertificateNum,
                elevatorTypeId: searchModel.SearchElevTypeId,
                startRangeUtc: searchModel.CreatedOnFrom,
                endRangeUtc: searchModel.CreatedOnTo,
                elevReceiptReportId: searchModel.SearchElevReceiptReportId,
                searchText: searchModel.SearchTitle,
                pageIndex: searchModel.Page - 1, pageSize: searchModel.PageSize);

            return await new ElevWarrantyMaintenanceCertificateListModel().PrepareToGridAsync(searchModel, certificates, () =>
            {
                return certificates.SelectAwait(async certificate =>
                {
                    // The mapped model lacks display names, so CustomerName and ElevTypeName are
                    // filled from lookups. Each is null when its customer or type is not found.
                    var certificateModel = certificate.ToModel<ElevWarrantyMaintenanceCertificateModel>();
                    var customer = await _customerService.GetCustomerByIdAsync(certificate.CustomerId);
                    certificateModel.CustomerName = customer == null ? null : await _customerService.GetCustomerFullNameAsync(customer);
                    certificateModel.ElevTypeName = (await _elevTypeService.GetElevTypeByIdAsync(certificate.ElevTypeId))?.Name;

                    return certificateModel;
                });
            });
        }

        /// <summary>
        /// The address parameter is the certificate entity being edited. It is null when creating a
        /// new certificate.
        /// </summary>
        public virtual async Task<ElevWarrantyMaintenanceCertificateModel> PrepareElevWarrantyMaintenanceCertificateModelAsync(ElevWarrantyMaintenanceCertificateModel model,
            elev_warranty_maintenance_certificate address, bool excludeProperties = false)
        {
            // A model passed in is kept as is, for example posted values shown again after a
            // failed validation. It is only built from the entity when it is null.
            if (address != null)
                model ??= address.ToModel<ElevWarrantyMaintenanceCertificateModel>();

            // Passing excludeProperties true leaves the posted Locales untouched instead of
            // reloading them from storage.
            if (!excludeProperties)
            {
                model.Locales = await _localizedModelFactory.PrepareLocalizedModelsAsync<ElevWarrantyMaintenanceCertificateLocalizedModel>(async (locale, languageId) =>
                {
                    // For a new certificate, each language gets an empty locale entry, so the form
                    // still shows one tab per language.
                    if (address == null)
                        return;
                    // With the default-value and two-languages options both false, this returns
                    // only the translation stored for that language. It is empty when none exists,
                    // rather than falling back to the entity's own text.
                    locale.Title = await _localizationService.GetLocalizedAsync(address, entity => entity.Title, languageId, false, false);
                    locale.Header = await _localizationService.GetLocalizedAsync(address, entity => entity.Header, languageId, false, false);
                    locale.ProjectName = await _localizationService.GetLocalizedAsync(address, entity => entity.ProjectName, languageId, false, false);
                    locale.ProjectAddress = await _localizationService.GetLocalizedAsync(address, entity => entity.ProjectAddress, languageId, false, false);
                    locale.WarrantyNote = await _localizationService.GetLocalizedAsync(address, entity => entity.WarrantyNote, languageId, false, false);
                    locale.MaintenanceNote = await _localizationService.GetLocalizedAsync(address, entity => entity.MaintenanceNote, languageId, false, false);
                });
            }

            // Ensures Locales is never null when the locale step was skipped and the posted model
            // carried none.
            model.Locales ??= new List<ElevWarrantyMaintenanceCertificateLocalizedModel>();
            // The dropdown lists are rebuilt on every call, including redisplay after a post,
            // because a form posts back only the selected values, not the options.
            model.AvailableStores = new List<SelectListItem>();
            await _baseAdminModelFactory.PrepareStoresAsync(model.AvailableStores);
            model.AvailableElevatorTypes = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevTypeAsync(model.AvailableElevatorTypes);
            model.AvailableCustomers = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareCustomersAsync(model.AvailableCustomers);
            model.AvailableCorporations = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevCorporationAsync(model.AvailableCorporations);
            model.AvailableReceiptReports = new List<SelectListItem>();
            await _elevAdminModelFactory.PrepareElevReceiptReportsAsync(model.AvailableReceiptReports);

            return model;
        }

        #endregion
    }
}
