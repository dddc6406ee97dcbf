/*
 * Exposes AntDesign's Tree, passing TItem straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tree;

public class STTree<TItem> : Tree<TItem>
{
}
