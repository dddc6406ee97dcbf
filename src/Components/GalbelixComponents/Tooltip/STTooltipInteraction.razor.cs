/*
 * Setting tag for interactivity. Active defaults to true, so a bare tag makes the tooltip
 * interactive; it is ignored outside an STTooltip.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipInteraction : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public bool Active { get; set; } = true;

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetInteractive(Active);

        base.OnParametersSet();
    }
}
