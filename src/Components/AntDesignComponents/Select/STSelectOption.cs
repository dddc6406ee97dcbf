/*
 * Exposes AntDesign's SelectOption, passing both type parameters straight through, unchanged.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Select;

public class STSelectOption<TItemValue, TItem> : SelectOption<TItemValue, TItem>
{
}
