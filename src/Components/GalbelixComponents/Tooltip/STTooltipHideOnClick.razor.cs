using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
/// <summary>
/// Forwards its Trigger parameter through SetTrigger to the enclosing tooltip; it does not touch
/// HideOnClick.
/// </summary>
public class STTooltipHideOnClick : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public TooltipTrigger Trigger { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetTrigger(Trigger);

        base.OnParametersSet();
    }
}
