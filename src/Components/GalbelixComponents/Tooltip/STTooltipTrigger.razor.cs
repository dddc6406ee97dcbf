/*
 * Setting tag for the trigger. An omitted Trigger sends the enum's default value as explicit,
 * replacing HoverFocus or the configured trigger.
 */
using Microsoft.AspNetCore.Components;
using Galbelix.Blazor.Enums;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipTrigger : ComponentBase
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
