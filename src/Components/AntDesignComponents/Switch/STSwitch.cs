/*
 * Exposes AntDesign's Switch under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Switch;

public class STSwitch : AntDesign.Switch
{
}
