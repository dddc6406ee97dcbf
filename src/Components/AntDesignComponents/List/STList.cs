/*
 * Exposes AntDesign's AntList, passing TItem straight through, with no added members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.List;

public class STList<TItem> : AntList<TItem>
{

}
