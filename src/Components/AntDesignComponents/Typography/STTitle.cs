/*
 * Exposes AntDesign's typography Title under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Typography;

public class STTitle : Title
{
}
