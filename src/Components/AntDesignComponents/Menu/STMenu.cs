/*
 * Exposes AntDesign's Menu under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Menu;

public class STMenu : AntDesign.Menu
{
}
