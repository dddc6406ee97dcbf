/*
 * Exposes AntDesign's Tooltip under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tooltip;

public class STTooltip : AntDesign.Tooltip
{
}
