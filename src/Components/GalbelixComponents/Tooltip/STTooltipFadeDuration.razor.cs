/*
 * Setting tag for the fade duration. An omitted Duration sends 0, which STTooltip stores as
 * explicit, replacing its 200 or configured default.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipFadeDuration : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public int Duration { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetFadeDuration(Duration);

        base.OnParametersSet();
    }
}
