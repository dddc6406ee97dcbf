/*
 * Exposes AntDesign's Select, passing both type parameters straight through, unchanged.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Select;

public class STSelect<TItemValue, TItem> : Select<TItemValue, TItem>
{
}
