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

            // I5: lookup lists
            CreateMap<elev_build_type, ElevBuildTypeModel>();
            CreateMap<ElevBuildTypeModel, elev_build_type>();
            CreateMap<elev_machine_position, ElevMachinePositionModel>();
            CreateMap<ElevMachinePositionModel, elev_machine_position>();
            CreateMap<elev_machine_room_site, ElevMachineRoomSiteModel>();
            CreateMap<ElevMachineRoomSiteModel, elev_machine_room_site>();
            CreateMap<elev_machine_type, ElevMachineTypeModel>();
            CreateMap<ElevMachineTypeModel, elev_machine_type>();
            CreateMap<elev_operation_device, ElevOperationDeviceModel>();
            CreateMap<ElevOperationDeviceModel, elev_operation_device>();
            CreateMap<elev_operation_method, ElevOperationMethodModel>();
            CreateMap<ElevOperationMethodModel, elev_operation_method>();
            CreateMap<elev_finishing, ElevFinishingModel>();
            CreateMap<ElevFinishingModel, elev_finishing>();
            CreateMap<elev_type, ElevTypeModel>();
            CreateMap<ElevTypeModel, elev_type>();
            CreateMap<elev_stop_reason, ElevStopResonModel>();
            CreateMap<ElevStopResonModel, elev_stop_reason>();
            CreateMap<elev_corporation, ElevCorporationModel>();
            CreateMap<ElevCorporationModel, elev_corporation>();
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
