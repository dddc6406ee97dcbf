/*
 * Setting tag for the theme. An omitted Theme sends null as an explicit value, replacing the
 * configured theme.
 */
using Microsoft.AspNetCore.Components;

namespace Galbelix.Blazor.Components.GalbelixComponents.Tooltip;
public class STTooltipTheme : ComponentBase
{
    [CascadingParameter]
    public STTooltip STTooltipReference { get; set; }

    [Parameter]
    public string Theme { get; set; }

    protected override void OnParametersSet()
    {
        STTooltipReference?.SetTheme(Theme);

        base.OnParametersSet();
    }
}
