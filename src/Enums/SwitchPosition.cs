/*
 * Side for a switch; Left is first, so default(SwitchPosition) is Left.
 */
namespace Galbelix.Blazor.Enums;

public enum SwitchPosition
{
    Left,
    Right
}
