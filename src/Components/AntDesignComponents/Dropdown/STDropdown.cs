/*
 * Exposes AntDesign's Dropdown under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Dropdown;

public class STDropdown : AntDesign.Dropdown
{
}
