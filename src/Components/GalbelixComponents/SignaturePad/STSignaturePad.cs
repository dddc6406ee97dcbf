/*
 * Renders a canvas and a reset button, and drives both through JavaScript interop. After the first
 * render, the captured canvas reference is passed to signature.setSignature, and the returned
 * string is stored. Clicking the button sends the same reference to signature.clearSignature.
 */
using Galbelix.Blazor.Components.GalbelixComponents.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Galbelix.Blazor.Components.GalbelixComponents.SignaturePad;

public class STSignaturePad : STComponentBase
{
    [Inject] private IJSRuntime jsRuntime { get; set; }

    private ElementReference referenceCanvas;

    private string noSignature;

    [Parameter] public string CssClassClearButton { get; set; } = "";

    protected override string getCssClass => $"{STComponentsConfiguration?.CanvasCssClass ?? ""}";

    /// <summary>
    /// The element reference is only filled once the canvas has rendered, so interop happens here.
    /// It runs on the first render only, so later re-renders do not set the canvas up again.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            noSignature = await jsRuntime.InvokeAsync<string>("signature.setSignature", referenceCanvas);
        }
    }

    protected async Task ClearSignature()
    {
        await jsRuntime.InvokeAsync<string>("signature.clearSignature", referenceCanvas);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");

        builder.OpenElement(1, "canvas");
        // The instance CssClass comes first, then the configured canvas class, which falls back to
        // "" when no configuration exists.
        builder.AddAttribute(2, "class", CssClass + " " + getCssClass);
        builder.AddAttribute(3, "style", CssStyle);
        builder.AddAttribute(4, "id", "signature-pad");
        // Blazor assigns referenceCanvas during rendering, before OnAfterRenderAsync runs, so the
        // interop calls receive a valid reference.
        builder.AddElementReferenceCapture(5, reference => referenceCanvas = reference);
        builder.CloseElement();

        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "class", CssClassClearButton);
        // The callback is bound to this component, so it re-renders after ClearSignature
        // completes.
        builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearSignature));
        builder.AddMarkupContent(10, "Zurücksetzen");
        builder.CloseElement();

        builder.CloseElement();
    }
}
