/*
 * Exposes AntDesign's Image under the ST name, adding no members.
 */
using AntDesign;

namespace Galbelix.Blazor.Components.AntDesignComponents.Image;

public class STImage : AntDesign.Image
{
}
