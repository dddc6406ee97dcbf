/*
 * Setting tag naming the trigger element's id. It is resent on every parameter set, and once
 * rendered, each assignment is pushed to the service.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipTriggerTarget : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public string TriggerTargetId { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetTriggerTarget(TriggerTargetId);

        base.OnParametersSet();
    }
}
