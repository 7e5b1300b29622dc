using AutoMapper;
using Nop.Core.Infrastructure.Mapper;

namespace Nop.Plugin.FenriNia.Eevator.Infrastructure
{
    /// <summary>
    /// Represents AutoMapper configuration for plugin models
    /// </summary>
    public class MapperConfiguration : Profile, IOrderedMapperProfile
    {
        #region Properties

        /// <summary>
        /// Gets the order
        /// </summary>
        public int Order => 1;

        #endregion
    }
}
