/*
 * Exposes AntDesign's DirectoryTree, passing TItem straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tree;

public class STDirectoryTree<TItem> : DirectoryTree<TItem>
{
}
