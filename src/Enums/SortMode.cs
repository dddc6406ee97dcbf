/*
 * Sort order with two values; Ascending is first, so it is the default.
 */
namespace Galbelix.Blazor.Enums;

public enum SortMode
{
    Ascending,
    Descending
}
