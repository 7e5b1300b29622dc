// Stand-in for the host platform's web framework (Nop.Web.Framework, Nop.Web.Areas.Admin): controllers, models,
// filters, menu, widget zones, routes and model mapping, written from how the plug-in calls them.
using System.ComponentModel;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Nop.Core;
using Nop.Core.Infrastructure;
using Nop.Core.Infrastructure.Mapper;
using Nop.Services.Localization;
using Nop.Web.Framework.Models;

namespace Nop.Web.Framework
{
    public static partial class AreaNames
    {
        public const string Admin = "Admin";
        public const string ADMIN = "Admin";
    }
}

namespace Nop.Web.Framework.Infrastructure
{
    public static partial class PublicWidgetZones
    {
        public static string HomepageTop => "home_page_top";
        public static string HomepageBottom => "home_page_bottom";
    }

    public static partial class AdminWidgetZones
    {
        public static string CustomerDetailsBlock => "admin_customer_details_block";
        public static string CustomerRoleDetailsTop => "admin_customer_role_details_top";
        public static string ProductDetailsBlock => "admin_product_details_block";
    }
}

namespace Nop.Web.Framework.Menu
{
    public partial class SiteMapNode
    {
        public string SystemName { get; set; }
        public string Title { get; set; }
        public string ControllerName { get; set; }
        public string ActionName { get; set; }
        public RouteValueDictionary RouteValues { get; set; }
        public string Url { get; set; }
        public IList<SiteMapNode> ChildNodes { get; set; } = new List<SiteMapNode>();
        public string IconClass { get; set; }
        public bool Visible { get; set; }
    }

    public partial interface IAdminMenuPlugin : Services.Plugins.IPlugin
    {
        Task ManageSiteMapAsync(SiteMapNode rootNode);
    }
}

namespace Nop.Web.Framework.Mvc.Routing
{
    public partial interface IRouteProvider
    {
        void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder);
        int Priority { get; }
    }

    public abstract partial class BaseRouteProvider
    {
    }
}

namespace Nop.Web.Infrastructure
{
    /// <summary>The host's admin route: Admin/{controller}/{action}/{id?} in the Admin area.</summary>
    public partial class AdminRouteProvider : Framework.Mvc.Routing.IRouteProvider
    {
        public void RegisterRoutes(IEndpointRouteBuilder endpointRouteBuilder)
        {
            endpointRouteBuilder.MapAreaControllerRoute("areaRoute", Framework.AreaNames.ADMIN, "Admin/{controller=Home}/{action=Index}/{id?}");
            endpointRouteBuilder.MapControllerRoute("default", "{controller=Home}/{action=Index}/{id?}");
        }

        public int Priority => int.MaxValue;
    }
}

namespace Nop.Web.Framework.Mvc.ModelBinding
{
    /// <summary>A display name that is a locale resource key; the form helpers show its value.</summary>
    public sealed partial class NopResourceDisplayNameAttribute : DisplayNameAttribute
    {
        public NopResourceDisplayNameAttribute(string resourceKey) : base(resourceKey)
        {
            ResourceKey = resourceKey;
        }

        public string ResourceKey { get; }
    }
}

namespace Nop.Web.Framework.Models
{
    public partial record BaseNopModel
    {
        public Dictionary<string, string> CustomProperties { get; set; } = new();
    }

    public partial record BaseNopEntityModel : BaseNopModel
    {
        public virtual int Id { get; set; }
    }

    public partial record BaseSearchModel : BaseNopModel
    {
        /// <summary>
        /// In this stub a Length of 0 gives page 1. nopCommerce computes Start / Length + 1 with no
        /// guard, so a Length of 0 throws DivideByZeroException there. Example: Start 30 and Length
        /// 15 give page 3.
        /// </summary>
        public int Page => Length > 0 ? Start / Length + 1 : 1;
        public int PageSize => Length;
        public string AvailablePageSizes { get; set; }
        public int Draw { get; set; }
        public int Start { get; set; }
        public int Length { get; set; } = 15;

        public void SetGridPageSize(int pageSize = 15, string availablePageSizes = null)
        {
            Start = 0;
            Length = pageSize;
            // This stub falls back to a fixed list of sizes when none is passed. nopCommerce
            // stores whatever it is given, null included, and its parameterless overloads read the
            // page sizes from the admin area settings.
            AvailablePageSizes = availablePageSizes ?? "7, 15, 20, 50, 100";
        }

        /// <summary>
        /// The popup page size is fixed at 7 in this stub, whereas nopCommerce reads it from the
        /// admin area settings.
        /// </summary>
        public void SetPopupGridPageSize() => SetGridPageSize(7);
    }

    public partial record BasePagedListModel<T> : BaseNopModel where T : BaseNopModel
    {
        public IEnumerable<T> Data { get; set; }
        public int Draw { get; set; }
        public int RecordsFiltered { get; set; }
        public int RecordsTotal { get; set; }
    }

    public partial interface ILocalizedLocaleModel
    {
        int LanguageId { get; set; }
    }

    public partial interface ILocalizedModel { }

    public partial interface ILocalizedModel<TLocalizedModel> : ILocalizedModel
    {
        IList<TLocalizedModel> Locales { get; set; }
    }
}

namespace Nop.Web.Framework.Models.Extensions
{
    public static partial class PagedListModelExtensions
    {
        public static TListModel PrepareToGrid<TListModel, TModel, TObject>(this TListModel listModel, BaseSearchModel searchModel,
            IPagedList<TObject> objectList, Func<IEnumerable<TModel>> dataFillFunction)
            where TListModel : BasePagedListModel<TModel> where TModel : BaseNopModel
        {
            ArgumentNullException.ThrowIfNull(listModel);
            listModel.Data = dataFillFunction?.Invoke()?.ToList();
            listModel.Draw = searchModel?.Draw ?? 0;
            listModel.RecordsTotal = objectList?.TotalCount ?? 0;
            listModel.RecordsFiltered = objectList?.TotalCount ?? 0;
            return listModel;
        }

        public static async Task<TListModel> PrepareToGridAsync<TListModel, TModel, TObject>(this TListModel listModel, BaseSearchModel searchModel,
            IPagedList<TObject> objectList, Func<IAsyncEnumerable<TModel>> dataFillFunction)
            where TListModel : BasePagedListModel<TModel> where TModel : BaseNopModel
        {
            ArgumentNullException.ThrowIfNull(listModel);
            listModel.Data = dataFillFunction == null ? null : await dataFillFunction().ToListAsync();
            listModel.Draw = searchModel?.Draw ?? 0;
            listModel.RecordsTotal = objectList?.TotalCount ?? 0;
            listModel.RecordsFiltered = objectList?.TotalCount ?? 0;
            return listModel;
        }

        public static IPagedList<T> ToPagedList<T>(this IList<T> list, BaseSearchModel searchModel) =>
            new PagedList<T>(list, searchModel.Page - 1, searchModel.PageSize);
    }
}

namespace System.Linq
{
    public static partial class NopAsyncEnumerableExtensions
    {
        public static async IAsyncEnumerable<TResult> SelectAwait<TSource, TResult>(this IEnumerable<TSource> source, Func<TSource, ValueTask<TResult>> selector)
        {
            foreach (var item in source)
                yield return await selector(item);
        }

    }
}

namespace Nop.Web.Framework.Factories
{
    public partial interface ILocalizedModelFactory
    {
        Task<IList<T>> PrepareLocalizedModelsAsync<T>(Func<T, int, Task> configure = null) where T : ILocalizedLocaleModel;
    }

    public partial class LocalizedModelFactory : ILocalizedModelFactory
    {
        private readonly ILanguageService _languageService;

        public LocalizedModelFactory(ILanguageService languageService)
        {
            _languageService = languageService;
        }

        public async Task<IList<T>> PrepareLocalizedModelsAsync<T>(Func<T, int, Task> configure = null) where T : ILocalizedLocaleModel
        {
            var models = new List<T>();
            foreach (var language in await _languageService.GetAllLanguagesAsync(true))
            {
                var model = Activator.CreateInstance<T>();
                model.LanguageId = language.Id;
                if (configure != null)
                    await configure(model, language.Id);
                models.Add(model);
            }
            return models;
        }
    }
}

namespace Nop.Web.Framework.Mvc.Filters
{
    /// <summary>Sets a bool action argument to whether the posted form holds a field of the given name.</summary>
    public sealed partial class ParameterBasedOnFormNameAttribute : ActionFilterAttribute
    {
        private readonly string _formKeyName;
        private readonly string _actionParameterName;

        public ParameterBasedOnFormNameAttribute(string formKeyName, string actionParameterName)
        {
            _formKeyName = formKeyName;
            _actionParameterName = actionParameterName;
        }

        public override void OnActionExecuting(ActionExecutingContext context)
        {
            var request = context.HttpContext.Request;
            context.ActionArguments[_actionParameterName] = request.HasFormContentType &&
                request.Form.Keys.Any(key => key.Equals(_formKeyName, StringComparison.InvariantCultureIgnoreCase));
        }
    }

    public enum FormValueRequirement { Equal, StartsWith }

    /// <summary>The action is chosen only when the posted form holds one of the given fields.</summary>
    public sealed partial class FormValueRequiredAttribute : ActionMethodSelectorAttribute
    {
        private readonly string[] _submitButtonNames;
        private readonly FormValueRequirement _requirement;

        public FormValueRequiredAttribute(params string[] submitButtonNames) : this(FormValueRequirement.Equal, submitButtonNames) { }

        public FormValueRequiredAttribute(FormValueRequirement requirement, params string[] submitButtonNames)
        {
            _submitButtonNames = submitButtonNames;
            _requirement = requirement;
        }

        /// <summary>
        /// This stub matches on the field name alone, so an empty submit value still selects the
        /// action. nopCommerce's Equal and StartsWith checks, unless asked to validate the name
        /// only, also require the matching form field to have a non-empty value.
        /// </summary>
        public override bool IsValidForRequest(RouteContext routeContext, ActionDescriptor action)
        {
            var request = routeContext.HttpContext.Request;
            if (!HttpMethods.IsPost(request.Method) || !request.HasFormContentType)
                return false;
            return _submitButtonNames.Any(name => _requirement == FormValueRequirement.Equal
                ? request.Form.Keys.Any(key => key.Equals(name, StringComparison.InvariantCultureIgnoreCase))
                : request.Form.Keys.Any(key => key.StartsWith(name, StringComparison.InvariantCultureIgnoreCase)));
        }
    }
}

namespace Nop.Web.Framework.Controllers
{
    public abstract partial class BaseController : Controller
    {
        protected virtual IActionResult AccessDeniedView() =>
            RedirectToAction("AccessDenied", "Security", new { area = AreaNames.ADMIN, pageUrl = Request?.Path.Value });

        protected virtual async Task<JsonResult> AccessDeniedDataTablesJson()
        {
            var localizationService = EngineContext.Current.Resolve<ILocalizationService>();
            return Json(new { error = await localizationService.GetResourceAsync("Admin.AccessDenied.Description") });
        }

    }

    public abstract partial class BasePluginController : BaseController { }
}

namespace Nop.Web.Areas.Admin.Controllers
{
    [Area(Framework.AreaNames.ADMIN)]
    public abstract partial class BaseAdminController : Framework.Controllers.BaseController { }
}

namespace Nop.Web.Areas.Admin.Infrastructure.Mapper.Extensions
{
    public static partial class MappingExtensions
    {
        private static TDestination Map<TDestination>(this object source) => AutoMapperConfiguration.Mapper.Map<TDestination>(source);

        private static TDestination MapTo<TSource, TDestination>(this TSource source, TDestination destination) =>
            AutoMapperConfiguration.Mapper.Map(source, destination);

        /// <summary>
        /// This stub passes a null entity straight to AutoMapper. nopCommerce's ToModel and
        /// ToEntity throw ArgumentNullException on a null source before mapping.
        /// </summary>
        public static TModel ToModel<TModel>(this BaseEntity entity) where TModel : BaseNopEntityModel => entity.Map<TModel>();

        public static TModel ToModel<TEntity, TModel>(this TEntity entity, TModel model) where TEntity : BaseEntity where TModel : BaseNopEntityModel =>
            entity.MapTo(model);

        public static TEntity ToEntity<TEntity>(this BaseNopEntityModel model) where TEntity : BaseEntity => model.Map<TEntity>();

        public static TEntity ToEntity<TEntity, TModel>(this TModel model, TEntity entity) where TEntity : BaseEntity where TModel : BaseNopEntityModel =>
            model.MapTo(entity);
    }
}
