/*
 * Exposes AntDesign's Avatar under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Avatar;

public class STAvatar : AntDesign.Avatar
{
}
