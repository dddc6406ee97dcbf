/*
 * Exposes AntDesign's SpaceItem under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Space;

public class STSpaceItem : SpaceItem
{
}
