/*
 * Exposes AntDesign's SimpleSelect under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Select;

public class STSimpleSelect : SimpleSelect
{
}
