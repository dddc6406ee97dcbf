/*
 * Exposes AntDesign's Col grid column under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Grid;

public class STCol : Col
{
}
