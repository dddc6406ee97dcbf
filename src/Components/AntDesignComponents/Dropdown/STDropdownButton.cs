/*
 * Exposes AntDesign's DropdownButton under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Dropdown;

public class STDropdownButton : DropdownButton
{
}
