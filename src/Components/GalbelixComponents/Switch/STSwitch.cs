/*
 * Implements a two-position switch as a form input whose value is a SwitchPosition. Two clickable
 * divs each set currentValue to their own position. Their classes and styles are recomputed on
 * every render, so the selected side picks up the extra selected class and style. Text input is
 * parsed with Enum.TryParse. Help text and a tooltip on the wrapper are rendered only when they
 * are supplied.
 */
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
using Galbelix.Blazor.Enums;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galbelix.Blazor.Components.GalbelixComponents.Switch;

public class STSwitch : STFormInputBase<SwitchPosition>
{
    public STSwitch()
    {
        this.ignoreValueExpression = true;
    }

    protected override string getCssClass => $"{STComponentsConfiguration?.SwitchCssClass} {base.getCssClass}";

    protected override string getHelpTextCssClass => $"{STComponentsConfiguration?.SwitchHelpTextCssClass} {HelpTextCssClass}";

    protected override string getInputCssClass => $"{STComponentsConfiguration?.SwitchInputCssClass} {InputCssClass}";

    /// <summary>
    /// For example, with Left selected this gives "configLeft configSelected userSelected
    /// userLeft". With Right selected, the conditional yields null, which leaves an empty gap in
    /// the string.
    /// </summary>
    protected virtual string getInputButtonLeftCssClass => $"{STComponentsConfiguration?.SwitchInputButtonLeftCssClass} {(currentValue == SwitchPosition.Left ? getInputButtonSelectedCssClass : null)} {InputButtonLeftCssClass}";

    protected virtual string getInputButtonRightCssClass => $"{STComponentsConfiguration?.SwitchInputButtonRightCssClass} {(currentValue == SwitchPosition.Right ? getInputButtonSelectedCssClass : null)} {InputButtonRightCssClass}";

    protected virtual string getInputButtonSelectedCssClass => $"{STComponentsConfiguration?.SwitchInputButtonSelectedCssClass} {InputButtonSelectedCssClass}";

    /// <summary>
    /// The selected style is placed after the side's own style, so where both set the same
    /// property, the selected value wins within the inline style.
    /// </summary>
    protected virtual string getInputButtonLeftCssStyle => $"{InputButtonLeftCssStyle} {(currentValue == SwitchPosition.Left ? getInputButtonSelectedCssStyle : null)}";

    protected virtual string getInputButtonRightCssStyle => $"{InputButtonRightCssStyle} {(currentValue == SwitchPosition.Right ? getInputButtonSelectedCssStyle : null)}";

    /// <summary>
    /// A null selected style becomes "", so nothing extra is appended to the side's style.
    /// </summary>
    protected virtual string getInputButtonSelectedCssStyle => $"{InputButtonSelectedCssStyle ?? ""}";

    protected override string getLabelCssClass => $"{STComponentsConfiguration?.SwitchLabelCssClass} {base.getLabelCssClass}";

    [Parameter]
    public string InputButtonLeftCssStyle { get; set; }

    [Parameter]
    public string InputButtonRightCssStyle { get; set; }

    [Parameter]
    public string InputButtonSelectedCssStyle { get; set; }

    [Parameter]
    public string InputButtonLeftCssClass { get; set; }

    [Parameter]
    public string InputButtonRightCssClass { get; set; }

    [Parameter]
    public string InputButtonSelectedCssClass { get; set; }

    [Parameter]
    public RenderFragment LeftContent { get; set; }

    [Parameter]
    public RenderFragment RightContent { get; set; }

    /// <summary>
    /// Each side only ever selects its own position. Clicking the side that is already selected
    /// assigns the same value again rather than toggling.
    /// </summary>
    protected virtual void InputClicked(SwitchPosition position) => currentValue = position;

    protected virtual bool IsOnPosition(SwitchPosition position) => currentValue == position;

    protected override bool TryParseValueFromString(string value, out SwitchPosition result, out string validationErrorMessage)
    {
        // This overload matches member names case-sensitively and also accepts integer strings.
        if (Enum.TryParse(value, out result))
        {
            validationErrorMessage = null;
            return true;
        }

        // For example, "Middle" fails with "Middle is not a valid switch position", and result is
        // left at the enum's default value.
        validationErrorMessage = $"{value} is not a valid switch position";
        return false;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", getCssClass);
        // The wrapper carries wrapperId, which the tooltip below targets.
        builder.AddAttribute(2, "id", wrapperId);
        builder.AddAttribute(3, "style", getCssStyle);

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", getInputCssClass);
        // The inner element uses Id, and the help text derives its own id from it by adding
        // "Help".
        builder.AddAttribute(6, "id", Id);
        builder.AddAttribute(7, "style", getInputCssStyle);

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", getInputButtonLeftCssClass);
        // The mouse event arguments are discarded; only the fixed position passed in matters.
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => InputClicked(SwitchPosition.Left)));
        builder.AddAttribute(11, "style", getInputButtonLeftCssStyle);
        if (LeftContent is not null)
        {
            builder.AddContent(12, LeftContent);
        }
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", getInputButtonRightCssClass);
        builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => InputClicked(SwitchPosition.Right)));
        builder.AddAttribute(17, "style", getInputButtonRightCssStyle);
        if (RightContent is not null)
        {
            builder.AddContent(18, RightContent);
        }
        builder.CloseElement();

        builder.CloseElement();

        // A null or empty HelpText leaves out the help div entirely.
        if (!String.IsNullOrEmpty(HelpText))
        {
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", getHelpTextCssClass);
            builder.AddAttribute(21, "id", Id + "Help");
            builder.AddAttribute(22, "style", getHelpTextCssStyle);
            builder.AddContent(23, HelpText);
            builder.CloseElement();
        }

        builder.CloseElement();

        // The tooltip is rendered after the wrapper closes, as a sibling element, and finds the
        // wrapper through TargetId.
        if (TooltipContent is not null)
        {
            builder.OpenComponent<STTooltip>(24);
            builder.AddAttribute(25, "TargetId", wrapperId);
            // The fragment ignores the STTooltip context it receives and just renders
            // TooltipContent.
            builder.AddAttribute(26, "TooltipContent", (RenderFragment<STTooltip>)(context => tooltipBuilder => tooltipBuilder.AddContent(27, TooltipContent)));
            builder.CloseComponent();
        }
    }
}
