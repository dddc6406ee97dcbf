using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Galbelix.Blazor.Components.GalbelixComponents.Indicator;

/// <summary>
/// Overlay with a text that shows while it is part of the render tree.
/// </summary>
public class STLoadingIndicator : ComponentBase, IDisposable
{
    [Parameter] 
    public string Text { get; set; } = "Laden ...";

    /// <summary>
    /// False positions the indicator absolutely relative to the total document.
    /// Seeing as this is the most likely scenario, you can change this to 
    /// only show the indicator within the content area by setting this to true
    /// </summary>
    [Parameter] 
    public bool OnlyInBlock { get; set; }

    /// <summary>
    /// Static, so it is shared across all instances in the process. Only this component sets, reads
    /// or clears it here.
    /// </summary>
    private static bool isAlreadyOpen;
    private bool show;
    private string position = "fixed";

    protected override void OnInitialized()
    {
        //Prevent multiple indiators
        if (!isAlreadyOpen)
        {
            // Only an instance that sees no indicator already open marks itself as shown.
            show = true;
            isAlreadyOpen = true;
        }

        // The position is read only once during initialization, so later changes to OnlyInBlock
        // have no effect.
        if (OnlyInBlock)
        {
            position = "absolute";
        }
    }

    public void Dispose()
    {
        //This lets the code know this is the generating indicator
        if (show)
        {
          isAlreadyOpen = false;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (show)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "loadingWrapper");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "loading");
            builder.AddContent(6, this.Text);
            builder.CloseElement();
            builder.CloseElement();

            // The style block applies to every element with the loadingWrapper class on the page,
            // so only the shown indicator writes it.
            builder.OpenElement(7, "style");
            builder.AddMarkupContent(9, "\r\n.loadingWrapper {\r\n    position:");
            builder.AddContent(10, position);
            builder.AddMarkupContent(11, ";\r\n}\r\n");
            builder.CloseElement();
        }
    }
}
