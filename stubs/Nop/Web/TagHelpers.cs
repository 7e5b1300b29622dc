// Stand-in for the host platform's admin view helpers (Nop.Web.Framework.Mvc.Razor, .TagHelpers.Admin,
// .Models.DataTables): the page base with T(), the nop-* form tags rendering plain HTML bound to the model, and the
// grid model that the host's "Table" partial reads.
using System.Text.Encodings.Web;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Razor.TagHelpers;
using Microsoft.Extensions.DependencyInjection;
using Nop.Services.Localization;
using Nop.Web.Framework.Mvc.ModelBinding;

namespace Nop.Web.Framework.Localization
{
    public partial class LocalizedString : HtmlString
    {
        public LocalizedString(string localized) : base(localized) => Text = localized;
        public string Text { get; }
    }
}

namespace Nop.Web.Framework.Mvc.Razor
{
    public abstract partial class NopRazorPage<TModel> : RazorPage<TModel>
    {
        public Localization.LocalizedString T(string resourceKey, params object[] args)
        {
            var value = Context.RequestServices.GetRequiredService<ILocalizationService>().GetResourceAsync(resourceKey).GetAwaiter().GetResult();
            return new Localization.LocalizedString(args.Length > 0 ? string.Format(value, args) : value);
        }
    }
}

namespace Nop.Web.Framework.Models.DataTables
{
    public partial class DataUrl
    {
        public DataUrl(string actionName, string controllerName, Microsoft.AspNetCore.Routing.RouteValueDictionary routeValues)
        {
            ActionName = actionName;
            ControllerName = controllerName;
            RouteValues = routeValues;
        }

        public DataUrl(string url) => Url = url;

        public string ActionName { get; }
        public string ControllerName { get; }
        public Microsoft.AspNetCore.Routing.RouteValueDictionary RouteValues { get; }
        public string Url { get; }
    }

    public partial class FilterParameter
    {
        public FilterParameter(string name, object value = null)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public enum RenderType { Text, Link, EditButton, Checkbox, Date }

    public partial class ColumnProperty
    {
        public ColumnProperty(string data) => Data = data;

        public string Data { get; }
        public string Title { get; set; }
        public RenderType Render { get; set; }
        /// <summary>For a Link or EditButton column: the URL the row's id (or the Data value) is appended to.</summary>
        public string Url { get; set; }
        public string Width { get; set; }
    }

    public partial class DataTablesModel
    {
        public string Name { get; set; }
        public DataUrl UrlRead { get; set; }
        public DataUrl UrlDelete { get; set; }
        public string SearchButtonId { get; set; }
        public int Length { get; set; } = 15;
        public IList<FilterParameter> Filters { get; set; } = new List<FilterParameter>();
        public IList<ColumnProperty> ColumnCollection { get; set; } = new List<ColumnProperty>();
    }
}

namespace Nop.Web.Framework.TagHelpers.Admin
{
    internal static class TagHelperText
    {
        public static string Label(ModelExpression model, IServiceProvider services)
        {
            var key = model.Metadata.ContainerType?.GetProperty(model.Metadata.PropertyName ?? string.Empty)
                ?.GetCustomAttributes(typeof(NopResourceDisplayNameAttribute), true).OfType<NopResourceDisplayNameAttribute>().FirstOrDefault()?.ResourceKey;
            return key == null
                ? model.Metadata.DisplayName ?? model.Metadata.PropertyName
                : services.GetRequiredService<ILocalizationService>().GetResourceAsync(key).GetAwaiter().GetResult();
        }

        public static async Task RenderAsync(TagHelperOutput output, IHtmlGenerator generator, ViewContext viewContext, Func<IHtmlGenerator, TagBuilder> build)
        {
            output.TagName = null;
            var tag = build(generator);
            if (tag != null)
                output.Content.SetHtmlContent(tag);
            await Task.CompletedTask;
        }
    }

    [HtmlTargetElement("nop-label", Attributes = "asp-for", TagStructure = TagStructure.WithoutEndTag)]
    public partial class NopLabelTagHelper : TagHelper
    {
        [HtmlAttributeName("asp-for")] public ModelExpression For { get; set; }
        [HtmlAttributeNotBound, ViewContext] public ViewContext ViewContext { get; set; }

        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "label";
            output.TagMode = TagMode.StartTagAndEndTag;
            output.Attributes.SetAttribute("for", ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(For.Name).Replace('.', '_').Replace('[', '_').Replace(']', '_'));
            // This stub writes only a bare label with the localized text. nopCommerce's nop-label
            // also wraps it and, when asked, adds a hint icon whose tooltip is the resource for
            // the key with ".Hint" appended.
            output.Content.SetContent(TagHelperText.Label(For, ViewContext.HttpContext.RequestServices));
        }
    }

    [HtmlTargetElement("nop-editor", Attributes = "asp-for", TagStructure = TagStructure.WithoutEndTag)]
    public partial class NopEditorTagHelper : TagHelper
    {
        private readonly IHtmlGenerator _generator;
        public NopEditorTagHelper(IHtmlGenerator generator) => _generator = generator;

        [HtmlAttributeName("asp-for")] public ModelExpression For { get; set; }
        [HtmlAttributeName("asp-disabled")] public string IsDisabled { get; set; }
        [HtmlAttributeName("asp-required")] public string IsRequired { get; set; }
        [HtmlAttributeNotBound, ViewContext] public ViewContext ViewContext { get; set; }

        /// <summary>
        /// This stub chooses the control itself from the property type: a three-way select for
        /// bool?, a checkbox for bool, and a date or number input otherwise. nopCommerce renders
        /// the property through the view's editor templates instead, so template-specific markup
        /// and scripts are absent here.
        /// </summary>
        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            var type = Nullable.GetUnderlyingType(For.Metadata.ModelType) ?? For.Metadata.ModelType;
            return TagHelperText.RenderAsync(output, _generator, ViewContext, g =>
            {
                TagBuilder tag;
                if (type == typeof(bool) && For.Metadata.IsNullableValueType)
                    tag = g.GenerateSelect(ViewContext, For.ModelExplorer, null, For.Name, new[] { new SelectListItem("Not Set", ""), new SelectListItem("True", "true"), new SelectListItem("False", "false") }, false, new { @class = "form-control" });
                else if (type == typeof(bool))
                    tag = g.GenerateCheckBox(ViewContext, For.ModelExplorer, For.Name, For.Model as bool?, new { @class = "check-box" });
                else
                {
                    var value = For.Model is DateTime date ? date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-ddTHH:mm")
                        : For.Model is IFormattable formattable ? formattable.ToString(null, System.Globalization.CultureInfo.InvariantCulture) : For.Model;
                    var inputType = type == typeof(DateTime) ? (For.Model is DateTime d && d.TimeOfDay != TimeSpan.Zero ? "datetime-local" : "date")
                        : type == typeof(int) || type == typeof(decimal) || type == typeof(double) ? "number" : "text";
                    tag = g.GenerateTextBox(ViewContext, For.ModelExplorer, For.Name, value, null, new { @class = "form-control", type = inputType, step = inputType == "number" ? "any" : null });
                }
                if (string.Equals(IsDisabled, "true", StringComparison.OrdinalIgnoreCase))
                    tag.Attributes["disabled"] = "disabled";
                if (string.Equals(IsRequired, "true", StringComparison.OrdinalIgnoreCase))
                    tag.Attributes["required"] = "required";
                return tag;
            });
        }
    }

    [HtmlTargetElement("nop-textarea", Attributes = "asp-for")]
    public partial class NopTextAreaTagHelper : TagHelper
    {
        private readonly IHtmlGenerator _generator;
        public NopTextAreaTagHelper(IHtmlGenerator generator) => _generator = generator;

        [HtmlAttributeName("asp-for")] public ModelExpression For { get; set; }
        [HtmlAttributeName("asp-required")] public string IsRequired { get; set; }
        [HtmlAttributeNotBound, ViewContext] public ViewContext ViewContext { get; set; }

        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output) =>
            TagHelperText.RenderAsync(output, _generator, ViewContext, g => g.GenerateTextArea(ViewContext, For.ModelExplorer, For.Name, 4, 60, new { @class = "form-control" }));
    }

    [HtmlTargetElement("nop-select", Attributes = "asp-for")]
    public partial class NopSelectTagHelper : TagHelper
    {
        private readonly IHtmlGenerator _generator;
        public NopSelectTagHelper(IHtmlGenerator generator) => _generator = generator;

        [HtmlAttributeName("asp-for")] public ModelExpression For { get; set; }
        [HtmlAttributeName("asp-items")] public IEnumerable<SelectListItem> Items { get; set; } = new List<SelectListItem>();
        [HtmlAttributeName("asp-multiple")] public string IsMultiple { get; set; }
        [HtmlAttributeNotBound, ViewContext] public ViewContext ViewContext { get; set; }

        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            var multiple = string.Equals(IsMultiple, "true", StringComparison.OrdinalIgnoreCase);
            return TagHelperText.RenderAsync(output, _generator, ViewContext, g =>
                g.GenerateSelect(ViewContext, For.ModelExplorer, null, For.Name, Items ?? new List<SelectListItem>(), multiple, new { @class = "form-control" }));
        }
    }

    [HtmlTargetElement("nop-cards")]
    public partial class NopCardsTagHelper : TagHelper
    {
        public override void Process(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "div";
            output.Attributes.SetAttribute("class", "nop-cards");
        }
    }

    [HtmlTargetElement("nop-card")]
    public partial class NopCardTagHelper : TagHelper
    {
        [HtmlAttributeName("asp-name")] public string Name { get; set; }
        [HtmlAttributeName("asp-title")] public string Title { get; set; }

        public override async Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            var title = Title ?? output.Attributes["Title"]?.Value?.ToString();
            var name = Name ?? output.Attributes["Name"]?.Value?.ToString();
            output.Attributes.RemoveAll("Title");
            output.Attributes.RemoveAll("Name");
            output.TagName = "section";
            output.Attributes.SetAttribute("class", "card");
            if (name != null)
                output.Attributes.SetAttribute("id", name);
            var body = await output.GetChildContentAsync();
            output.Content.SetHtmlContent($"<h3 class=\"card-title\">{HtmlEncoder.Default.Encode(title ?? string.Empty)}</h3>");
            output.Content.AppendHtml(body);
        }
    }
}
