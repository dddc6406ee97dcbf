/*
 * Renders a button inside a wrapper element and attaches a click-toggled tooltip to that wrapper,
 * which serves as the dropdown menu. The wrapper's id is the link between them: the menu tooltip,
 * and an optional hint tooltip, both take wrapperId as TargetId. The menu's open state is reported
 * through OnShowDropdown and IsOpenChanged. Clicks inside the menu go to OnContentClick.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Dropdown
{
    public class STButtonDropdown : STButtonDropdownBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The wrapper div, not the button, is the tooltip target, so its id must match the
            // TargetId passed to both tooltips below.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", wrapperId);
            builder.AddAttribute(2, "class", getCssClass);
            builder.AddAttribute(3, "style", getCssStyle);

            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "class", getButtonCssClass);
            builder.AddAttribute(6, "style", getButtonCssStyle);
            builder.AddAttribute(7, "type", "button");
            builder.AddAttribute(8, "id", Id);
            // Blazor leaves the disabled attribute out when IsReadonly is false, so the button is
            // only disabled while read-only.
            builder.AddAttribute(9, "disabled", IsReadonly);
            builder.AddContent(10, ButtonContent);
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(11, "\r\n\r\n");

            // The menu is an STTooltip anchored below the wrapper. It has no offset, no arrow and
            // no width cap. It is interactive so the pointer can move into the menu without
            // closing it.
            builder.OpenComponent<STTooltip>(12);
            builder.AddAttribute(13, "Theme", DropdownTheme);
            builder.AddAttribute(14, "OnShow", EventCallback.Factory.Create(this, OnShowDropdown));
            builder.AddAttribute(15, "VisibleChanged", EventCallback.Factory.Create<bool>(this, IsOpenChanged));
            builder.AddAttribute(16, "Animation", Animation);
            builder.AddAttribute(17, "Offset", 0);
            builder.AddAttribute(18, "Placement", TooltipPlacement.Bottom);
            builder.AddAttribute(19, "MaxWidth", (int?)null);
            builder.AddAttribute(20, "Interactive", true);
            builder.AddAttribute(21, "ShowArrow", false);
            // Read-only disables the menu as well as the button, so a disabled button cannot open
            // it.
            builder.AddAttribute(22, "IsEnabled", !IsReadonly);
            builder.AddAttribute(23, "TargetId", wrapperId);
            builder.AddAttribute(24, "Trigger", TooltipTrigger.ClickToggle);
            // The tooltip context is ignored; the menu body is always a div wrapping
            // DropdownContent.
            builder.AddAttribute(25, "TooltipContent", (RenderFragment<STTooltip>)(context => menuBuilder =>
            {
                menuBuilder.OpenElement(26, "div");
                menuBuilder.AddAttribute(27, "class", getDropdownMenuCssClass);
                menuBuilder.AddAttribute(28, "style", DropdownMenuCssStyle);
                // Clicks anywhere inside the menu body, including on DropdownContent items, reach
                // OnContentClick.
                menuBuilder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnContentClick));
                menuBuilder.AddContent(30, DropdownContent);
                menuBuilder.CloseElement();
            }));
            // tooltipInstance is filled only once this render is applied, so it stays null before
            // the first render completes.
            builder.AddComponentReferenceCapture(31, value => tooltipInstance = (STTooltip)value);
            builder.CloseComponent();

            // The second tooltip is rendered only when hint content is given. It shares the
            // wrapper as target with the menu and keeps its own default settings.
            if (TooltipContent is not null)
            {
                builder.OpenComponent<STTooltip>(32);
                builder.AddAttribute(33, "TargetId", wrapperId);
                builder.AddAttribute(34, "TooltipContent", (RenderFragment<STTooltip>)(context => contentBuilder =>
                {
                    contentBuilder.AddContent(35, TooltipContent);
                }));
                builder.CloseComponent();
            }
        }
    }
}
