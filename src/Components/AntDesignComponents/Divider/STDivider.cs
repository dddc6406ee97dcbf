/*
 * Exposes AntDesign's Divider under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Divider;

public class STDivider : AntDesign.Divider
{
}
