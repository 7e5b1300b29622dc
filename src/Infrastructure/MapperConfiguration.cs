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

            // I6: contract article templates
            CreateMap<elev_art_introduction, ElevArtIntroDuctionModel>();
            CreateMap<ElevArtIntroDuctionModel, elev_art_introduction>();
            CreateMap<elev_art_purposeofcontract, ElevArtPurposeOfContractModel>();
            CreateMap<ElevArtPurposeOfContractModel, elev_art_purposeofcontract>();
            CreateMap<elev_art_opening, ElevArtOpeningModel>();
            CreateMap<ElevArtOpeningModel, elev_art_opening>();
            CreateMap<elev_art_supply, ElevArtSupplyModel>();
            CreateMap<ElevArtSupplyModel, elev_art_supply>();
            CreateMap<elev_art_install, ElevArtInstallModel>();
            CreateMap<ElevArtInstallModel, elev_art_install>();
            CreateMap<elev_art_preparationwork, ElevArtPreparationWorkModel>();
            CreateMap<ElevArtPreparationWorkModel, elev_art_preparationwork>();
            CreateMap<elev_art_preparationwork_detail, ElevArtPreparationWorkDetailModel>();
            CreateMap<ElevArtPreparationWorkDetailModel, elev_art_preparationwork_detail>();
            CreateMap<elev_art_warrenty, ElevArtWarrentyModel>();
            CreateMap<ElevArtWarrentyModel, elev_art_warrenty>();
            CreateMap<elev_art_maintenance, ElevArtMaintenanceModel>();
            CreateMap<ElevArtMaintenanceModel, elev_art_maintenance>();
            CreateMap<elev_art_generalcondition, ElevArtGeneralConditionModel>();
            CreateMap<ElevArtGeneralConditionModel, elev_art_generalcondition>();
            CreateMap<elev_art_general_condition_detail, ElevArtGeneralConditionDetailModel>();
            CreateMap<ElevArtGeneralConditionDetailModel, elev_art_general_condition_detail>();
            CreateMap<elev_art_contract_copy, ElevArtContractCopyModel>();
            CreateMap<ElevArtContractCopyModel, elev_art_contract_copy>();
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
