/*
 * Renders a self-closing rating tag with asp-value as a div of five radio inputs and star icons,
 * from 5 down to 1. The first character of Value is read as the score, and Value from its third
 * character on is the HTML-encoded tooltip.
 */
using Microsoft.AspNetCore.Razor.TagHelpers;
using System.Text.Encodings.Web;
using System.Threading.Tasks;

namespace Nop.Plugin.FenriNia.Eevator.TagHelpers
{
    [HtmlTargetElement("rating", TagStructure = TagStructure.WithoutEndTag, Attributes = "asp-value")]
    public class RatingTagHelper : TagHelper
    {
        [HtmlAttributeName("asp-value")]
        public string Value { get; set; }

        public override Task ProcessAsync(TagHelperContext context, TagHelperOutput output)
        {
            output.TagName = "div";
            output.Attributes.Add("name", "rate");

            if (!string.IsNullOrEmpty(Value))
            {
                for(int i=5; i>=1; i--)
                {
                    // Ids gain a "_5_" prefix only when the score is 5. Example: Value "3 Good"
                    // shows stars 5 and 4 empty, star 3 full and checked, and stars 2 and 1 full
                    // and disabled, each with the tooltip "Good".
                    var star = Value.Substring(0, 1) == "5" ? "_" + Value.Substring(0,1) + "_star" + i : "star" + i;
                    var icon = i > int.Parse(Value.Substring(0, 1)) ? "icon-star star-icon-rate" : "icon-star-full star-icon-rate-orange";

                    output.Content.AppendHtml("<input id=\"" + star + "\" type=\"radio\" name=\"rating\" value=\"" + i + "\" " + 
                        (i==int.Parse(Value.Substring(0, 1)) ? "checked" : "disabled") + ">");

                    output.Content.AppendHtml("<label for=\"" + star + "\">");
                    output.Content.AppendHtml("<i class=\"fa fa-lg " + icon + "\" data-toggle=\"tooltip\" data-placement=\"left\" title=\"" + HtmlEncoder.Default.Encode(Value.Substring(2)) + "\"></i>");
                    output.Content.AppendHtml("</label>");
                }
            }
            else
            {
                // With no value, five empty disabled stars are rendered with ids star5 down to
                // star1.
                for (int i = 5; i >= 1; i--)
                {
                    output.Content.AppendHtml("<input id=\"star" + i + "\" type=\"radio\" name=\"rating\" value=\"" + i + "\" disabled>");
                    output.Content.AppendHtml("<label for=\"star" + i + "\">");
                    output.Content.AppendHtml("<i class=\"fa fa-lg icon-star star-icon-rate\"></i>");
                    output.Content.AppendHtml("</label>");
                }
            }

            return Task.CompletedTask;
        }
    }
}
