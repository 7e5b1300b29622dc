using AutoMapper;
using Nop.Core.Infrastructure.Mapper;
using Nop.Plugin.FenriNia.Eevator.Domain;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;

namespace Nop.Plugin.FenriNia.Eevator.Infrastructure
{
    /// <summary>
    /// Represents AutoMapper configuration for plugin models
    /// </summary>
    public class MapperConfiguration : Profile, IOrderedMapperProfile
    {
        #region Ctor

        public MapperConfiguration()
        {
            CreateMap<elev_bank, ElevBankModel>();
            CreateMap<ElevBankModel, elev_bank>();

            // I10: maintenance cards, maintenance contracts and their values, warranty certificates
            CreateMap<elev_maintenance_card, ElevMaintenanceCardModel>();
            CreateMap<ElevMaintenanceCardModel, elev_maintenance_card>();
            CreateMap<elev_maintenance_card_visits, ElevMaintenanceCardVisitsModel>();
            CreateMap<ElevMaintenanceCardVisitsModel, elev_maintenance_card_visits>();
            CreateMap<elev_maintenance_contract, ElevMaintenanceContractModel>();
            CreateMap<ElevMaintenanceContractModel, elev_maintenance_contract>();
            CreateMap<elev_maintenance_contract_condition, ElevMaintenanceContractConditionModel>();
            CreateMap<ElevMaintenanceContractConditionModel, elev_maintenance_contract_condition>();
            CreateMap<elev_maintenance_contract_value, ElevMaintenanceContractValueModel>();
            CreateMap<ElevMaintenanceContractValueModel, elev_maintenance_contract_value>();
            CreateMap<elev_maintenance_contract_value_detail, ElevMaintenanceContractValueDetailModel>();
            CreateMap<ElevMaintenanceContractValueDetailModel, elev_maintenance_contract_value_detail>();
            CreateMap<elev_warranty_maintenance_certificate, ElevWarrantyMaintenanceCertificateModel>();
            CreateMap<ElevWarrantyMaintenanceCertificateModel, elev_warranty_maintenance_certificate>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the order
        /// </summary>
        public int Order => 1;

        #endregion
    }
}
