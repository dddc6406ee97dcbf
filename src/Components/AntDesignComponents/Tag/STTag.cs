/*
 * Exposes AntDesign's Tag under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Tag;

public class STTag : AntDesign.Tag
{
}
