/*
 * Four directions; Down is the first member, so default(DropDirection) is Down.
 */
namespace Galbelix.Blazor.Enums
{
    public enum DropDirection
    {
        Down,
        Up,
        Left,
        Right
    }
}
