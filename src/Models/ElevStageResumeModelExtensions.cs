using Nop.Core;
using Nop.Plugin.FenriNia.Eevator.Models.Admin;
using Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions;

namespace Nop.Plugin.FenriNia.Eevator.Models;

/// <summary>
/// Maps a posted stage resume entry onto a stored one.
/// </summary>
public static class ElevStageResumeModelExtensions
{
    /// <summary>
    /// Copies the posted values onto the given entity (by the plug-in's mapper profile) and
    /// returns it.
    /// </summary>
    public static TEntity ToEntity<TEntity>(this ElevStageResumeModel model, TEntity entity) where TEntity : BaseEntity =>
        MappingExtensions.ToEntity(model, entity);
}
