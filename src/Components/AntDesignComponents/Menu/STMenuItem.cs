/*
 * Exposes AntDesign's MenuItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Menu;

public class STMenuItem : MenuItem
{
}
