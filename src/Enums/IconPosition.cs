/*
 * Side for an icon; Right is first, so default(IconPosition) is Right.
 */
namespace Galbelix.Blazor.Enums
{
    public enum IconPosition
    {
        Right,
        Left
    }
}
