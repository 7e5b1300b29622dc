/*
 * Adds no fields, so the contract copy list is searched only with the paging settings inherited
 * from BaseSearchModel.
 */
using Nop.Web.Framework.Mvc.ModelBinding;
using Nop.Web.Framework.Models;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;

namespace Nop.Plugin.FenriNia.Eevator.Models.Admin;

public record ElevArtContractCopySearchModel : BaseSearchModel
{
}
