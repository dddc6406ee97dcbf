/*
 * Exposes AntDesign's Checkbox under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Checkbox;

public class STCheckbox : AntDesign.Checkbox
{
}
