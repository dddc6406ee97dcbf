/*
 * Setting tag for enabling. Active defaults to true, so only Active=false changes the default
 * state; it is ignored outside an STTooltip.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipIsEnabled : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public bool Active { get; set; } = true;

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetIsEnabled(Active);

        base.OnParametersSet();
    }
}
