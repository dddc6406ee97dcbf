/*
 * Setting tag for placement. An omitted Placement sends the enum's default value as explicit,
 * replacing Top or the configured placement.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipPlacement : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public TooltipPlacement Placement { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetPlacement(Placement);

        base.OnParametersSet();
    }
}
