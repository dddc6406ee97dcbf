/*
 * Four tooltip placements; Top is first, so it is the default value.
 */
namespace Galbelix.Blazor.Enums;

public enum TooltipPlacement
{
    Top,
    Left,
    Right,
    Bottom
}
