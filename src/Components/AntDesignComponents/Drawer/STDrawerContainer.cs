/*
 * Exposes AntDesign's DrawerContainer under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Drawer;

public class STDrawerContainer : DrawerContainer
{
}
