/*
 * Exposes AntDesign's Column, passing TData straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Table;

public class STColumn<TData>: Column<TData>
{
}
