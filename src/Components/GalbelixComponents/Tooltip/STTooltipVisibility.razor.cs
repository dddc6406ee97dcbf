/*
 * Setting tag for visibility. Visible defaults to true, and each parameter set also raises the
 * tooltip's VisibleChanged through SetVisibility.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipVisibility : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public bool Visible { get; set; } = true;

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetVisibility(Visible);

        base.OnParametersSet();
    }
}
