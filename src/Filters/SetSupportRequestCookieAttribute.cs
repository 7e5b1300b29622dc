/*
 * Applying this attribute makes ASP.NET Core build the nested filter through TypeFilterAttribute,
 * and that filter passes each action straight on.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.Filters
{
	public sealed class SetSupportRequestCookieAttribute : TypeFilterAttribute
	{
		public SetSupportRequestCookieAttribute() : base(typeof(SetSupportRequestCookieFilter))
		{
		}

		private sealed class SetSupportRequestCookieFilter : IAsyncActionFilter
		{

			public async Task OnActionExecutionAsync(ActionExecutingContext context, ActionExecutionDelegate next)
			{
				// Control goes straight to the action.
				await next();
			}
		}
	}
}
