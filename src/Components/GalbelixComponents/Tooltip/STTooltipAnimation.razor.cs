/*
 * Setting tag that sends Animation to the enclosing tooltip on every parameter set; outside an
 * STTooltip the null-conditional call does nothing.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipAnimation : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public string Animation { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetAnimation(Animation);

        base.OnParametersSet();
    }
}
