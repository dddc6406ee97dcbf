/*
 * Exposes AntDesign's Popover under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Popover;

public class STPopover : AntDesign.Popover
{
}
