/*
 * Exposes AntDesign's BackTop under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.BackTop;

public class STBackTop: AntDesign.BackTop
{
}
