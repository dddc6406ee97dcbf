/*
 * Setting tag for the maximum width. An omitted MaxWidth sends null as an explicit value,
 * replacing the 350 or configured default.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipMaxWidth : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public int? MaxWidth { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetMaxWidth(MaxWidth);

        base.OnParametersSet();
    }
}
