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
            // I7: elevators and their parts, door types, stop types, stage types
            CreateMap<elev_gen_elevator, ElevGenElevatorModel>();
            CreateMap<ElevGenElevatorModel, elev_gen_elevator>();
            CreateMap<elev_gen_cabin, ElevGenCabinModel>();
            CreateMap<ElevGenCabinModel, elev_gen_cabin>();
            CreateMap<elev_gen_cabin_product, ElevGenCabinProductModel>();
            CreateMap<elev_gen_emergency_security, ElevGenEmergencySecurityModel>();
            CreateMap<ElevGenEmergencySecurityModel, elev_gen_emergency_security>();
            CreateMap<elev_gen_external_door, ElevGenExternalDoorModel>();
            CreateMap<ElevGenExternalDoorModel, elev_gen_external_door>();
            CreateMap<elev_gen_external_plate, ElevGenExternalPlateModel>();
            CreateMap<ElevGenExternalPlateModel, elev_gen_external_plate>();
            CreateMap<elev_gen_guids_and_hook, ElevGenGuidsAndHookModel>();
            CreateMap<ElevGenGuidsAndHookModel, elev_gen_guids_and_hook>();
            CreateMap<elev_gen_internal_plate, ElevGenInternalPlateModel>();
            CreateMap<ElevGenInternalPlateModel, elev_gen_internal_plate>();
            CreateMap<elev_stop_type, ElevStopTypeModel>();
            CreateMap<ElevStopTypeModel, elev_stop_type>();
            CreateMap<elev_product_stop_type, ElevStopTypeProductModel>();
            CreateMap<elev_stage_type, ElevStageTypeModel>();
            CreateMap<ElevStageTypeModel, elev_stage_type>();
            CreateMap<elev_product_stage_type, ProductElevStageTypeModel>();
            CreateMap<Nop.Core.Domain.Catalog.Product, Nop.Web.Areas.Admin.Models.Catalog.ProductModel>();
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
