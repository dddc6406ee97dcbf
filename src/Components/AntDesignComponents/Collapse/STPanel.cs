/*
 * Exposes AntDesign's Panel under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Collapse;

public class STPanel  : Panel
{
}
