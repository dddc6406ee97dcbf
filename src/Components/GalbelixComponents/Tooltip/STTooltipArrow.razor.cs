/*
 * Setting tag for the arrow. Active defaults to true, so a bare tag shows it; it is ignored
 * outside an STTooltip.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipArrow : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public bool Active { get; set; } = true;

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetArrow(Active);

        base.OnParametersSet();
    }
}
