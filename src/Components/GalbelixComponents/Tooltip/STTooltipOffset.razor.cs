/*
 * Setting tag for the offset. An omitted Offset sends 0 as an explicit value, replacing the 8 or
 * configured default.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipOffset : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public int Offset { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetOffset(Offset);

        base.OnParametersSet();
    }
}
