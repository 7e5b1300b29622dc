using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Models;

/// <summary>
/// Maps a posted stage stop entry onto a stored one.
/// </summary>
public static class ElevStageStopModelExtensions
{
    /// <summary>
    /// Copies the posted values onto the given entity (by the plug-in's mapper profile) and
    /// returns it.
    /// </summary>
    public static TEntity ToEntity<TEntity>(this ElevStageStopModel model, TEntity entity) where TEntity : BaseEntity =>
        MappingExtensions.ToEntity(model, entity);
}
