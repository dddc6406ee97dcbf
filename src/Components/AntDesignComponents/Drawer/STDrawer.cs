/*
 * Exposes AntDesign's Drawer under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Drawer;

public class STDrawer : AntDesign.Drawer
{
}
