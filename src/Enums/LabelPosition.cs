/*
 * Side for a label; Right is first, so default(LabelPosition) is Right.
 */
namespace Galbelix.Blazor.Enums
{
    public enum LabelPosition
    {
        Right,
        Left
    }
}
