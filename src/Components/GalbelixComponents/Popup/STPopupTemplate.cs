/*
 * Renders a popup as nested divs: an outer wrapper, a header, a content area and an optional
 * footer. Each section's class joins the class from the shared configuration with the class passed
 * as a parameter, and each section's style comes straight from its parameter. The header shows
 * either a supplied header fragment or a default h5 title built from Title.
 */
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galbelix.Blazor.Components.GalbelixComponents.Popup;

public class STPopupTemplate : STComponentBase
{
    /// <summary>
    /// If STComponentsConfiguration is null, the ?. yields null and interpolation writes it as
    /// empty. A CssClass of "my-popup" then gives " my-popup", with a harmless leading space.
    /// </summary>
    protected override string getCssClass => $"{ STComponentsConfiguration?.PopupCssClass } { CssClass }";

    protected string getContentCssClass => $"{ STComponentsConfiguration?.PopupContentCssClass } { ContentCssClass }";

    protected string getContentCssStyle => ContentCssStyle;

    protected string getFooterCssClass => $"{ STComponentsConfiguration?.PopupFooterCssClass } { FooterCssClass }";

    protected string getFooterCssStyle => FooterCssStyle;

    protected string getHeaderCssClass => $"{ STComponentsConfiguration?.PopupHeaderCssClass } { HeaderCssClass }";

    protected string getHeaderCssStyle => HeaderCssStyle;

    [Parameter]
    public string ContentCssClass { get; set; }

    [Parameter]
    public string ContentCssStyle { get; set; }

    [Parameter]
    public string FooterCssClass { get; set; }

    [Parameter]
    public string FooterCssStyle { get; set; }

    [Parameter]
    public string HeaderCssClass { get; set; }

    [Parameter]
    public string HeaderCssStyle { get; set; }

    [Parameter]
    public RenderFragment STPopupContent { get; set; }

    [Parameter]
    public RenderFragment? STPopupFooter { get; set; }

    [Parameter]
    public RenderFragment? STPopupHeader { get; set; }

    [Parameter]
    public string Title { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", getCssClass);
        builder.AddAttribute(2, "style", getCssStyle);

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", getHeaderCssClass);
        builder.AddAttribute(6, "style", getHeaderCssStyle);
        // A supplied header fragment replaces the default title completely, so Title is not
        // rendered in that case.
        if (STPopupHeader != null)
        {
            builder.AddContent(8, STPopupHeader);
        }
        else
        {
            builder.OpenElement(9, "h5");
            builder.AddAttribute(10, "class", "modal-title");
            // This id is a fixed literal, so every popup that uses the default header renders the
            // same id.
            builder.AddAttribute(11, "id", "titleLabel");
            builder.AddContent(13, Title);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", getContentCssClass);
        builder.AddAttribute(17, "style", getContentCssStyle);
        builder.AddContent(19, STPopupContent);
        builder.CloseElement();

        // The footer div, with its configured class, is emitted only when a footer fragment is
        // given, so a popup without a footer gets no empty footer element.
        if (STPopupFooter != null)
        {
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", getFooterCssClass);
            builder.AddAttribute(22, "style", getFooterCssStyle);
            builder.AddContent(24, STPopupFooter);
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
