/*
 * Five tooltip trigger modes; ClickToggle is first, so it is the default.
 */
namespace Galbelix.Blazor.Enums;

public enum TooltipTrigger
{
    ClickToggle,
    ClickStay,
    Hover,
    Focus,
    HoverFocus
}
