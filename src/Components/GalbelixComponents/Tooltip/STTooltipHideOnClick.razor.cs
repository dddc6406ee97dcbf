using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
/// <summary>
/// Setting tag for hiding on click. Active defaults to true, so a bare tag makes a click hide the
/// tooltip.
/// </summary>
public class STTooltipHideOnClick : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public bool Active { get; set; } = true;

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetHideOnClick(Active);

        base.OnParametersSet();
    }
}
