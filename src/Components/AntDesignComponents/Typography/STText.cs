/*
 * Exposes AntDesign's typography Text under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Typography;

public class STText : Text
{
}
