/*
 * Exposes AntDesign's PropertyColumn, passing both type parameters straight through, unchanged.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STPropertyColumn<TItem, TProp> : PropertyColumn<TItem, TProp>
{
}
