/*
 * Exposes AntDesign's layout Sider under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Layout;

public class STSider : Sider
{
}
