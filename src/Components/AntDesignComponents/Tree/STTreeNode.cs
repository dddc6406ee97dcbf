/*
 * Exposes AntDesign's TreeNode, passing TItem straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tree;

public class STTreeNode<TItem> : TreeNode<TItem>
{
}
