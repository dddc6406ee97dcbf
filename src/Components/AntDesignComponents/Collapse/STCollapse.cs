/*
 * Exposes AntDesign's Collapse under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Collapse;

public class STCollapse  : AntDesign.Collapse
{
}
