/*
 * Exposes AntDesign's Table, passing TItem straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STTable<TItem> : Table<TItem>
{
}
