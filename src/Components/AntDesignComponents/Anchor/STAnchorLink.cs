/*
 * Exposes AntDesign's AnchorLink under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Anchor;

public class STAnchorLink : AnchorLink
{
}
