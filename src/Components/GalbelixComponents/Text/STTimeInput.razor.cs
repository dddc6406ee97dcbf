using System;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Extensions;
using System.Diagnostics.CodeAnalysis;

namespace Galbelix.Blazor.Components.GalbelixComponents.Text
{
    /// <summary>
    /// Time picker that wraps InputDate in time mode. TValue must be DateTime or DateTimeOffset,
    /// nullable or not, and the constructor enforces this.
    /// </summary>
    public class STTimeInput<TValue> : STAlphanumericFormInputBase<TValue>
    {
        /// <summary>
        /// Field to store the type of the input value.
        /// </summary>
        private readonly Type valueType;

        /// <summary>
        /// Retrieves the CSS class for the component.
        /// </summary>
        protected override string getCssClass => STComponentsConfiguration?.DatepickerCssClass + " " + base.getCssClass;

        /// <summary>
        /// Retrieves the CSS class for the help text.
        /// </summary>
        protected override string getHelpTextCssClass => STComponentsConfiguration?.DatepickerHelptextCssClass + " " + HelpTextCssClass;

        /// <summary>
        /// Retrieves the CSS class for the input field.
        /// </summary>
        protected override string getInputCssClass => STComponentsConfiguration?.DatepickerInputCssClass + " " + InputCssClass;

        /// <summary>
        /// Retrieves the CSS class for the label.
        /// </summary>
        protected override string getLabelCssClass => STComponentsConfiguration?.DatepickerLabelCssClass + " " + LabelCssClass;

        /// <summary>
        /// Gets or sets the maximum value for the time input.
        /// </summary>
        [Parameter]
        public DateTime? Max { get; set; }

        /// <summary>
        /// Gets or sets the minimum value for the time input.
        /// </summary>
        [Parameter]
        public DateTime? Min { get; set; }

        /// <summary>
        /// Gets or sets the step value for the time input.
        /// </summary>
        [Parameter]
        public int? Step { get; set; }

        /// <summary>
        /// Gets or sets the format string for the time input.
        /// </summary>
        [Parameter]
        public string TimeFormatString { get; set; } = "HH:mm";

        /// <summary>
        /// Constructor initializing the STTimeInput instance.
        /// </summary>
        public STTimeInput() : base()
        {
            // Nullable is unwrapped first so DateTime? and DateTimeOffset? pass. Any other type
            // throws as soon as the component is created.
            valueType = Nullable.GetUnderlyingType(typeof(TValue)) ?? typeof(TValue);
            if (valueType != typeof(DateTime) && valueType != typeof(DateTimeOffset))
            {
                throw new InvalidOperationException($"The type '{valueType}' is not a supported date type. Please use DateTime or DateTimeOffset");
            }
        }

        /// <summary>
        /// Retrieves the step value for the time input.
        /// </summary>
        /// <returns>The step value in seconds.</returns>
        private int GetStep()
        {
            // A null or zero step becomes one minute and is written back into Step. Step is in
            // minutes and is returned in seconds, e.g. 15 gives 900.
            if (Step == null || Step == 0) Step = 1;
            // A very large Step overflows the int multiplication silently, since no checked
            // context is used.
            return (Step * 60).Value;
        }

        /// <summary>
        /// Retrieves the maximum time formatted as a string.
        /// </summary>
        /// <returns>The formatted maximum time, as the time input expects it.</returns>
        private string? GetMax() => Max?.ToString("HH:mm");

        /// <summary>
        /// Retrieves the minimum time formatted as a string.
        /// </summary>
        /// <returns>The formatted minimum time, as the time input expects it.</returns>
        private string? GetMin() => Min?.ToString("HH:mm");

        /// <summary>
        /// Formats the value as a string according to the specified time format.
        /// </summary>
        /// <param name="value">The value to format.</param>
        /// <returns>The formatted value as a string.</returns>
        protected override string? FormatValueAsString(TValue? value)
        {
            // The output is always 24-hour hours and minutes. Seconds are dropped, matching the
            // minute-based step.
            switch (value)
            {
                case DateTime dateTimeValue:
                    return dateTimeValue.ToString("HH:mm");
                case DateTimeOffset dateTimeOffsetValue:
                    return dateTimeOffsetValue.ToString("HH:mm");
                default:
                    // The default branch only serves a null value, which yields null, because the
                    // constructor allows no other types.
                    return value?.ToString();
            }
        }

        /// <summary>
        /// Tries to parse the value from a string representation.
        /// </summary>
        /// <param name="value">The string representation of the value.</param>
        /// <param name="result">The parsed result.</param>
        /// <param name="validationErrorMessage">The validation error message if parsing fails.</param>
        /// <returns>True if parsing succeeds; otherwise, false.</returns>
        protected override bool TryParseValueFromString(string? value, out TValue? result, [NotNullWhen(false)] out string? validationErrorMessage)
        {
            // Blank or whitespace input counts as a successful empty value. For a non-nullable
            // TValue that value is the type's default.
            if (string.IsNullOrWhiteSpace(value))
            {
                result = default!;
                validationErrorMessage = null;
                return true;
            }
            if (valueType == typeof(DateTime))
            {
                // Parsing uses the current culture. Text with only a time gets the current date as
                // its date part.
                if (DateTime.TryParse(value, out var dateTimeResult))
                {
                    result = dateTimeResult.ConvertObject<TValue>();
                    validationErrorMessage = null;
                    return true;
                }
            }
            // The separate type checks mean only the parser matching valueType is tried. Input the
            // right parser rejects falls through to the failure below.
            if (valueType == typeof(DateTimeOffset))
            {
                if (DateTimeOffset.TryParse(value, out var dateTimeOffsetResult))
                {
                    result = dateTimeOffsetResult.ConvertObject<TValue>();
                    validationErrorMessage = null;
                    return true;
                }
            }
            result = default!;
            // A failed parse returns the default value together with a message, so the form shows
            // an error and does not keep a partial value.
            validationErrorMessage = string.Format("Unable to parse input.", DisplayName ?? fieldIdentifier.FieldName);
            return false;
        }

        /// <summary>
        /// Renders the HTML markup for the component.
        /// </summary>
        /// <param name="builder">The render tree builder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", getCssClass);
            builder.AddAttribute(2, "style", getCssStyle);
            builder.AddAttribute(3, "id", wrapperId);

            if (IconCssClass != null)
            {
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", getIconCssClass);
                builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnIconClick));
                builder.CloseElement();
            }
            else if (ImgSrc != null && IsImgClickable)
            {
                builder.OpenElement(7, "button");
                builder.AddAttribute(8, "class", getImgBtnCssClass);
                builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnIconClick));
                builder.AddAttribute(10, "style", "-webkit-mask-image: url(" + ImgSrc + ");mask-image: url(" + ImgSrc + ");");
                builder.AddAttribute(11, "disabled", DisableImgBtn);
                builder.CloseElement();
            }
            else if (ImgSrc != null)
            {
                builder.OpenElement(12, "img");
                builder.AddAttribute(13, "src", ImgSrc);
                builder.AddAttribute(14, "class", getImgCssClass);
                builder.CloseElement();
            }

            if (DisableFloatingLabel)
            {
                if (Label != null)
                {
                    builder.OpenElement(15, "label");
                    builder.AddAttribute(16, "for", Id);
                    builder.AddAttribute(17, "class", getLabelCssClass);
                    builder.AddAttribute(18, "style", getLabelCssStyle);
                    builder.AddContent(19, Label);
                    builder.CloseElement();
                }
                builder.OpenComponent<InputDate<TValue>>(20);
                builder.AddAttribute(21, "Type", InputDateType.Time);
                builder.AddAttribute(22, "class", getInputCssClass);
                builder.AddAttribute(23, "style", getInputCssStyle);
                builder.AddAttribute(24, "id", Id);
                // Each render passes the step in seconds, so the browser's picker moves in whole
                // minutes.
                builder.AddAttribute(25, "step", GetStep());
                builder.AddAttribute(26, "min", GetMin());
                builder.AddAttribute(27, "max", GetMax());
                builder.AddAttribute(28, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocus));
                builder.AddAttribute(29, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocusIn));
                builder.AddAttribute(30, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocusOut));
                // The pattern asks for two digits, a colon and two digits, matching the format
                // used for display.
                builder.AddAttribute(31, "pattern", "[0-9]{2}:[0-9]{2}");
                builder.AddAttribute(32, "disabled", IsReadonly);
                builder.AddAttribute(33, "placeholder", Placeholder);
                builder.AddAttribute(34, "Value", currentValue);
                // The inner InputDate reports its changes only by writing currentValue, which lets
                // this component's own parsing and validation run.
                builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.CreateInferred(this, value => currentValue = value, currentValue));
                // The inner component's field expression points at the caller's bound field, so
                // its parse failure shows in this component's validation message.
                builder.AddAttribute(36, "ValueExpression", ValueExpression ?? (() => currentValue));
                builder.AddAttribute(70, "ParsingErrorMessage", "Unable to parse input.");
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<InputDate<TValue>>(37);
                builder.AddAttribute(38, "Type", InputDateType.Time);
                builder.AddAttribute(39, "class", getInputCssClass);
                builder.AddAttribute(40, "style", getInputCssStyle);
                builder.AddAttribute(41, "id", Id);
                builder.AddAttribute(42, "step", GetStep());
                builder.AddAttribute(43, "min", GetMin());
                builder.AddAttribute(44, "max", GetMax());
                builder.AddAttribute(45, "onfocus", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocus));
                builder.AddAttribute(46, "onfocusin", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocusIn));
                builder.AddAttribute(47, "onfocusout", EventCallback.Factory.Create<FocusEventArgs>(this, OnFocusOut));
                builder.AddAttribute(48, "pattern", "[0-9]{2}:[0-9]{2}");
                builder.AddAttribute(49, "disabled", IsReadonly);
                // In floating-label mode Label doubles as the placeholder, and the Placeholder
                // parameter is not used.
                builder.AddAttribute(50, "placeholder", Label);
                builder.AddAttribute(51, "Value", currentValue);
                builder.AddAttribute(52, "ValueChanged", EventCallback.Factory.CreateInferred(this, value => currentValue = value, currentValue));
                builder.AddAttribute(53, "ValueExpression", ValueExpression ?? (() => currentValue));
                builder.AddAttribute(71, "ParsingErrorMessage", "Unable to parse input.");
                builder.CloseComponent();
                if (Label != null)
                {
                    builder.OpenElement(54, "label");
                    builder.AddAttribute(55, "for", Id);
                    builder.AddAttribute(56, "class", getLabelCssClass);
                    builder.AddAttribute(57, "style", getLabelCssStyle);
                    builder.AddContent(58, Label);
                    builder.CloseElement();
                }
            }

            // The help div's id is Id plus "Help", so other markup can refer to it by that id.
            if (!string.IsNullOrEmpty(HelpText))
            {
                builder.OpenElement(59, "div");
                builder.AddAttribute(60, "id", Id + "Help");
                builder.AddAttribute(61, "class", getHelpTextCssClass);
                builder.AddAttribute(62, "style", getHelpTextCssStyle);
                builder.AddContent(63, HelpText);
                builder.CloseElement();
            }
            if(!DisableValidationMessage)
            {
                // The message uses this component's ValueExpression, so it lists errors for the
                // caller's bound field, including the parse message above.
                builder.OpenComponent<ValidationMessage<TValue>>(64);
                builder.AddAttribute(65, "For", ValueExpression);
                builder.CloseComponent();
            }

            builder.CloseElement();
            // As in the other inputs, the tooltip sits outside the wrapper and targets it by
            // wrapperId.
            if (TooltipContent != null)
            {
                builder.OpenComponent<Tooltip.STTooltip>(66);
                builder.AddAttribute(67, "TargetId", wrapperId);
                builder.AddAttribute(68, "TooltipContent", (RenderFragment<Tooltip.STTooltip>)((Tooltip.STTooltip context) => (RenderTreeBuilder contentBuilder) => {
                    contentBuilder.AddContent(69, TooltipContent);
                }));
                builder.CloseComponent();
            }
        }
    }
}
