/*
 * Exposes AntDesign's TreeSelect, keeping its rule that TItem be a reference type.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.TreeSelect;

public class STTreeSelect<TItem> : TreeSelect<TItem> where TItem: class
{
}
