/*
 * Exposes AntDesign's CheckboxGroup under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Checkbox;

public class STCheckboxGroup : CheckboxGroup
{
}
