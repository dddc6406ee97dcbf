/*
 * Exposes AntDesign's MenuDivider under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Menu;

public class STMenuDivider : MenuDivider
{
}
