/*
 * Exposes AntDesign's BadgeRibbon under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Badge
{
    public class STBadgeRibbon: BadgeRibbon
    {
    }
}
