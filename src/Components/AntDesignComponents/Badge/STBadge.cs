/*
 * Exposes AntDesign's Badge under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Badge;

public class STBadge : AntDesign.Badge
{
}
