using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Galbelix.Blazor.Enums;
using Galbelix.Blazor.Interfaces;

namespace Galbelix.Blazor.Components.GalbelixComponents.Text
{
    /// <summary>
    /// Text box whose Value is only written into the input. No handler here reads the typed text
    /// back, so typing never changes Value.
    /// </summary>
    public class STTextBox : STComponentBase
    {
        /// <summary>
        /// Gets or sets the JavaScript service used within the component.
        /// </summary>
        [Inject] public IJSService JSService { get; set; }

        /// <summary>
        /// Method called after the component has been rendered.
        /// </summary>
        /// <param name="firstRender">Indicates whether it's the first render.</param>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // The element with Id exists only after the first render, so the JS call runs once, at
            // that point.
            if(firstRender)
            {
                await JSService.MakeUnclickable(Id);
            }
            await base.OnInitializedAsync();
        }


        /// <summary>
        /// Gets or sets a value indicating whether the floating label is disabled.
        /// </summary>
        [Parameter] public bool DisableFloatingLabel { get; set; }

        /// <summary>
        /// Gets or sets the CSS class to be used for the input.
        /// </summary>
        [Parameter] public virtual string InputCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS style to be used for the input.
        /// </summary>
        [Parameter] public string InputCssStyle { get; set; }

        /// <summary>
        /// Gets or sets the label text associated with the textbox.
        /// </summary>
        [Parameter] public string Label { get; set; }

        /// <summary>
        /// Gets or sets the CSS class to be used for the label.
        /// </summary>
        [Parameter] public string LabelCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS style to be used for the label.
        /// </summary>
        [Parameter] public string LabelCssStyle { get; set; }

        /// <summary>
        /// Gets or sets the value of the textbox.
        /// </summary>
        [Parameter] public string Value { get; set; }

        /// <summary>
        /// Gets or sets the placeholder text for the textbox.
        /// </summary>
        [Parameter] public string Placeholder { get; set; }

        /// <summary>
        /// Gets or sets the CSS class for the associated icon, if any.
        /// </summary>
        [Parameter] public string IconCssClass { get; set; }

        /// <summary>
        /// Gets or sets the position of the associated icon or image.
        /// </summary>
        [Parameter] public IconPosition IconPosition { get; set; } = IconPosition.Left;

        /// <summary>
        /// Gets or sets the CSS class for the associated image, if any.
        /// </summary>
        [Parameter] public string ImgCssClass { get; set; }

        /// <summary>
        /// Gets or sets the CSS class for the associated image button, if any.
        /// </summary>
        [Parameter] public string ImgBtnCssClass { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the associated image is clickable.
        /// </summary>
        [Parameter] public bool IsImgClickable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the associated image button is disabled.
        /// </summary>
        [Parameter] public bool DisableImgBtn { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the textbox is readonly.
        /// </summary>
        [Parameter] public bool IsReadonly { get; set; }

        /// <summary>
        /// Gets or sets the source URL for the associated image, if any.
        /// </summary>
        [Parameter] public string ImgSrc { get; set; }


        /// <summary>
        /// Gets or sets the callback event triggered when the associated icon is clicked.
        /// </summary>
        [Parameter] public EventCallback OnIconClick { get; set; }


        /// <summary>
        /// Gets the CSS class for the associated icon, if any.
        /// </summary>
        protected virtual string getIconCssClass
        {
            get
            {
                // Only IconPosition.Right selects the right-hand class. Every other position gets
                // the left-hand class.
                return IconCssClass + " " + (IconPosition == IconPosition.Right ? STComponentsConfiguration?.FormIconRightCssClass : STComponentsConfiguration?.FormIconLeftCssClass);
            }
        }

        /// <summary>
        /// Gets the CSS class for the associated image, if any.
        /// </summary>
        protected virtual string getImgCssClass
        {
            get
            {
                return ImgCssClass + " " + (IconPosition == IconPosition.Right ? STComponentsConfiguration?.FormImgRightCssClass : STComponentsConfiguration?.FormImgLeftCssClass);
            }
        }

        /// <summary>
        /// Gets the CSS class for the associated image button, if any.
        /// </summary>
        protected virtual string getImgBtnCssClass
        {
            get
            {
                // The button gets the image-button class plus the same left or right image class
                // as a plain image.
                return $"{ImgBtnCssClass} {STComponentsConfiguration?.FormImgBtnCssClass} {(IconPosition == IconPosition.Right ? STComponentsConfiguration?.FormImgRightCssClass : STComponentsConfiguration?.FormImgLeftCssClass)}";
            }
        }

        /// <summary>
        /// Gets the CSS class for the floating label.
        /// </summary>
        protected virtual string getFloatingLabelCssClass => STComponentsConfiguration?.FormFloatingCssClass;

        /// <summary>
        /// Gets the CSS class for the component.
        /// </summary>
        protected override string getCssClass
        {
            get
            {
                // The parts are joined with spaces even when some are null. With no icon and the
                // floating label off, the result is the text-box class, extra spaces, then the
                // base class.
                return $"{STComponentsConfiguration?.TextBoxCssClass} {(IconCssClass != null ? STComponentsConfiguration?.FormFloatingIconCssClass : null)} {(DisableFloatingLabel ? null : getFloatingLabelCssClass)} {base.getCssClass}";
            }
        }

        /// <summary>
        /// Gets the CSS class for the input.
        /// </summary>
        protected virtual string getInputCssClass => STComponentsConfiguration?.TextBoxInputCssClass + " " + InputCssClass;

        /// <summary>
        /// Gets the CSS class for the label.
        /// </summary>
        protected virtual string getLabelCssClass => STComponentsConfiguration?.TextBoxLabelCssClass ?? "";

        /// <summary>
        /// Gets the CSS style for the input.
        /// </summary>
        protected virtual string getInputCssStyle => InputCssStyle;

        /// <summary>
        /// Gets the CSS style for the label.
        /// </summary>
        protected virtual string getLabelCssStyle => LabelCssStyle;

        /// <summary>
        /// Renders the component's HTML markup.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", getCssClass);
            builder.AddAttribute(2, "style", getCssStyle);
            builder.AddAttribute(3, "id", wrapperId);
            // Icon, clickable image and plain image exclude each other. IconCssClass wins even
            // when ImgSrc is also set.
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
                // The image is used as a CSS mask, so the button's colour comes from its CSS and
                // not from the image pixels. ImgSrc goes into url() unquoted.
                builder.AddAttribute(10, "style", "-webkit-mask-image: url(" + ImgSrc + ");mask-image: url(" + ImgSrc + ");");
                // Only the image button can be disabled on its own. The icon span has no disabled
                // state.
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
            // Without a floating label, the label comes before the input. With one, the label
            // follows the input and Label also serves as its placeholder, because floating-label
            // styles usually select the label as a following sibling and rely on a placeholder.
            if (DisableFloatingLabel)
            {
                if (Label != null)
                {
                    builder.OpenElement(15, "label");
                    // The label is tied to the input through its Id, so both branches must give
                    // the input the same Id.
                    builder.AddAttribute(16, "for", Id);
                    builder.AddAttribute(17, "class", getLabelCssClass);
                    builder.AddAttribute(18, "style", getLabelCssStyle);
                    builder.AddContent(19, Label);
                    builder.CloseElement();
                }
                builder.OpenElement(20, "input");
                builder.AddAttribute(21, "type", "text");
                builder.AddAttribute(22, "class", getInputCssClass);
                builder.AddAttribute(23, "style", getInputCssStyle);
                builder.AddAttribute(24, "id", Id);
                builder.AddAttribute(25, "placeholder", Placeholder);
                builder.AddAttribute(26, "value", Value);
                builder.AddAttribute(27, "autocomplete", "off");
                builder.AddAttribute(28, "disabled", IsReadonly);
                builder.CloseElement();
            }
            else
            {
                // The sequence numbers differ from the other branch. Each branch emits different
                // content, so the diffing must not match the two against each other.
                builder.OpenElement(29, "input");
                builder.AddAttribute(30, "type", "text");
                builder.AddAttribute(31, "class", getInputCssClass);
                builder.AddAttribute(32, "style", getInputCssStyle);
                builder.AddAttribute(33, "id", Id);
                builder.AddAttribute(34, "placeholder", Label);
                builder.AddAttribute(35, "value", Value);
                builder.AddAttribute(36, "autocomplete", "off");
                builder.AddAttribute(37, "disabled", IsReadonly);
                builder.CloseElement();
                if (Label != null)
                {
                    builder.OpenElement(38, "label");
                    builder.AddAttribute(39, "for", Id);
                    builder.AddAttribute(40, "class", getLabelCssClass);
                    builder.AddAttribute(41, "style", getLabelCssStyle);
                    builder.AddContent(42, Label);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            // The tooltip is rendered after the wrapper is closed and targets the wrapper, not the
            // input.
            if (TooltipContent != null)
            {
                builder.OpenComponent<Tooltip.STTooltip>(43);
                builder.AddAttribute(44, "TargetId", wrapperId);
                builder.AddAttribute(45, "TooltipContent", (RenderFragment<Tooltip.STTooltip>)((Tooltip.STTooltip context) => (RenderTreeBuilder contentBuilder) => {
                    contentBuilder.AddContent(46, TooltipContent);
                }));
                builder.CloseComponent();
            }
        }
    }
}
