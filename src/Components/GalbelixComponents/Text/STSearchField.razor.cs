using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;

namespace Galbelix.Blazor.Components.GalbelixComponents.Text
{
    /// <summary>
    /// Search box over a plain string value. Parsing never fails, so this component never raises a
    /// parse error of its own.
    /// </summary>
    public class STSearchField : STFormInputBase<string>
    {
        /// <summary>
        /// Gets the CSS class string for the component.
        /// </summary>
        protected override string getCssClass => STComponentsConfiguration?.SearchFieldCssClass + " " + CssClass;

        /// <summary>
        /// Gets the CSS class string for the icon within the component.
        /// </summary>
        protected virtual string getIconCssClass => STComponentsConfiguration?.SearchFieldIconCssClass + " " + IconCssClass;

        /// <summary>
        /// Gets the CSS style string for the icon within the component.
        /// </summary>
        protected virtual string getIconCssStyle => IconCssStyle;

        /// <summary>
        /// Gets the CSS class string for the input field within the component.
        /// </summary>
        protected override string getInputCssClass => STComponentsConfiguration?.SearchFieldInputCssClass + " " + InputCssClass;

        /// <summary>
        /// Gets or sets the CSS class for the icon associated with the search field.
        /// </summary>
        [Parameter] public string IconCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS style for the icon associated with the search field.
        /// </summary>
        [Parameter] public string IconCssStyle { get; set; }

        /// <summary>
        /// Gets or sets the callback event triggered when a key is released within the search field.
        /// </summary>
        [Parameter] public EventCallback<KeyboardEventArgs> OnKeyUp { get; set; }

        /// <summary>
        /// Asynchronous method to handle the key up event within the search field.
        /// </summary>
        /// <param name="args">The keyboard event arguments.</param>
        private async Task OnKeyUpAsync(KeyboardEventArgs args)
        {
            // ValueChanged is raised before OnKeyUp, so a parent handling the key has already been
            // told the current Value.
            await ValueChanged.InvokeAsync(Value);
            await OnKeyUp.InvokeAsync(args);
        }

        /// <summary>
        /// Tries to parse the provided string value and set it as the component's value.
        /// </summary>
        /// <param name="value">The string value to be parsed.</param>
        /// <param name="result">The parsed result.</param>
        /// <param name="validationErrorMessage">The validation error message if the value fails validation.</param>
        /// <returns>True if parsing succeeds; otherwise, false.</returns>
        protected override bool TryParseValueFromString(string value, out string result, out string validationErrorMessage)
        {
            // Any text is accepted unchanged, including null or empty, and no validation message
            // is set.
            result = value;
            validationErrorMessage = null;
            return true;
        }

        /// <summary>
        /// Method to build the render tree for the component.
        /// </summary>
        /// <param name="builder">The RenderTreeBuilder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", getCssClass);
            builder.AddAttribute(2, "style", getCssStyle);
            builder.AddAttribute(3, "id", wrapperId);
            builder.OpenElement(4, "span");
            builder.AddAttribute(5, "class", getIconCssClass);
            builder.AddAttribute(6, "style", getIconCssStyle);
            builder.CloseElement();
            builder.AddMarkupContent(7, "\r\n    ");
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "type", "search");
            builder.AddAttribute(10, "placeholder", "Suche");
            builder.AddAttribute(11, "class", getInputCssClass);
            builder.AddAttribute(12, "style", getInputCssStyle);
            builder.AddAttribute(13, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyUpAsync));
            // Every keystroke writes currentValue through oninput, so the value follows typing
            // instead of waiting for the bind event below.
            builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { currentValue = e.Value.ToString(); }));
            // While read-only the input is disabled, so it also sends no key or input events.
            builder.AddAttribute(15, "disabled", IsReadonly);
            builder.AddAttribute(16, "value", BindConverter.FormatValue(currentValue));
            // The binder hangs on the event named by CallbackTrigger in lower case. It writes the
            // same currentValue that oninput already updates.
            builder.AddAttribute(17, CallbackTrigger.ToString().ToLower(), EventCallback.Factory.CreateBinder<string>(this, value => currentValue = value, currentValue));
            // Marks "value" as updated by the binder, so a re-render does not overwrite what the
            // user is typing.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            // The tooltip is a sibling placed after the wrapper div. It finds its target through
            // wrapperId.
            if (TooltipContent != null)
            {
                builder.OpenComponent<Tooltip.STTooltip>(18);
                builder.AddAttribute(19, "TargetId", wrapperId);

                builder.AddAttribute(20, "TooltipContent", (RenderFragment<Tooltip.STTooltip>)((Tooltip.STTooltip context) => (RenderTreeBuilder contentBuilder) => {
                    contentBuilder.AddContent(21, TooltipContent);
                }));
                builder.CloseComponent();
            }
        }
    }
}
