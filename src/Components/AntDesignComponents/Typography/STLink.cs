/*
 * Exposes AntDesign's typography Link under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Typography;

public class STLink : Link
{
}
