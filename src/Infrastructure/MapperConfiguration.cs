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
            // I8: quotes and installation contracts
            CreateMap<elev_quote, ElevQuoteModel>();
            CreateMap<ElevQuoteModel, elev_quote>();
            CreateMap<elev_contract, ElevContractModel>();
            CreateMap<ElevContractModel, elev_contract>();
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
