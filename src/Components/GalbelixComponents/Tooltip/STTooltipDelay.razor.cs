/*
 * Setting tag that sends both delays on every parameter set. An omitted delay is passed as null,
 * which STTooltip stores as an explicit value, overriding the configured delay.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipDelay : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public int? ShowDelayInMilliseconds { get; set; }

    [Parameter]
    public int? HideDelayInMilliseconds { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetShowDelay(ShowDelayInMilliseconds);
        STTooltipReference?.SetHideDelay(HideDelayInMilliseconds);

        base.OnParametersSet();
    }
}
