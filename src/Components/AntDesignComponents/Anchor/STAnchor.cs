/*
 * Exposes AntDesign's Anchor under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Anchor;

public class STAnchor : AntDesign.Anchor
{
}
