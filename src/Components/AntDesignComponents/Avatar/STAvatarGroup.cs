/*
 * Exposes AntDesign's AvatarGroup under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Avatar;

public class STAvatarGroup : AvatarGroup
{
}
