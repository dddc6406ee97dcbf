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
        /// <param name="__builder">The RenderTreeBuilder.</param>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", getCssClass);
            __builder.AddAttribute(2, "style", getCssStyle);
            __builder.AddAttribute(3, "id", wrapperId);
            __builder.OpenElement(4, "span");
            __builder.AddAttribute(5, "class", getIconCssClass);
            __builder.AddAttribute(6, "style", getIconCssStyle);
            __builder.CloseElement();
            __builder.AddMarkupContent(7, "\r\n    ");
            __builder.OpenElement(8, "input");
            __builder.AddAttribute(9, "type", "search");
            __builder.AddAttribute(10, "placeholder", "Suche");
            __builder.AddAttribute(11, "class", getInputCssClass);
            __builder.AddAttribute(12, "style", getInputCssStyle);
            __builder.AddAttribute(13, "onkeyup", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyUpAsync));
            // Every keystroke writes currentValue through oninput, so the value follows typing
            // instead of waiting for the bind event below.
            __builder.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => { currentValue = e.Value.ToString(); }));
            // While read-only the input is disabled, so it also sends no key or input events.
            __builder.AddAttribute(15, "disabled", IsReadonly);
            __builder.AddAttribute(16, "value", BindConverter.FormatValue(currentValue));
            // The binder hangs on the event named by CallbackTrigger in lower case. It writes the
            // same currentValue that oninput already updates.
            __builder.AddAttribute(17, CallbackTrigger.ToString().ToLower(), EventCallback.Factory.CreateBinder<string>(this, __value => currentValue = __value, currentValue));
            // Marks "value" as updated by the binder, so a re-render does not overwrite what the
            // user is typing.
            __builder.SetUpdatesAttributeName("value");
            __builder.CloseElement();
            __builder.CloseElement();
            // The tooltip is a sibling placed after the wrapper div. It finds its target through
            // wrapperId.
            if (TooltipContent != null)
            {
                __builder.OpenComponent<Tooltip.STTooltip>(18);
                __builder.AddAttribute(19, "TargetId", wrapperId);

                __builder.AddAttribute(20, "TooltipContent", (RenderFragment<Tooltip.STTooltip>)((Tooltip.STTooltip context) => (RenderTreeBuilder __builder2) => {
                    __builder2.AddContent(21, TooltipContent);
                }));
                __builder.CloseComponent();
            }
        }
    }
}
