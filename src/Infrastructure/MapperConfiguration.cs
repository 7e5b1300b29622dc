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
            // I9: contract values and instalments, contract extensions and their values
            CreateMap<elev_art_contract_value, ElevArtContractValueModel>();
            CreateMap<ElevArtContractValueModel, elev_art_contract_value>();
            CreateMap<elev_art_contract_value_detail, ElevArtContractValueDetailModel>();
            CreateMap<ElevArtContractValueDetailModel, elev_art_contract_value_detail>();
            CreateMap<elev_contract_extension, ElevContractExtensionModel>();
            CreateMap<ElevContractExtensionModel, elev_contract_extension>();
            CreateMap<elev_contractextension_value, ElevContractExtensionValueModel>();
            CreateMap<ElevContractExtensionValueModel, elev_contractextension_value>();
            CreateMap<elev_contractextension_value_installments, ElevContractExtensionValueInstallmentsModel>();
            CreateMap<ElevContractExtensionValueInstallmentsModel, elev_contractextension_value_installments>();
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
